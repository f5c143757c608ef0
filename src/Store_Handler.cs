/*
 * Toggles a store panel with Tab and sells health for XP. isEnabled starts true, meaning closed;
 * Tab flips it, and while it is false the panel is shown with a confined cursor every frame.
 * isOpen makes the closing branch run only once, hiding the panel and locking the cursor. Both
 * purchases charge the shared priceValue, which Store_Item sets.
 */
using TMPro;
using UnityEngine;

public class Store_Handler : MonoBehaviour
{
    [SerializeField]
    private XP_Script xp_handler;
    [SerializeField]
    private Health_Script health_handler;
    [SerializeField]
    private GameObject GameObj;

    bool isEnabled = true;
    bool isOpen;

    public int priceValue;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            isEnabled = !isEnabled;
        }

        if (!isEnabled)
        {
            isOpen = true;
            GameObj.SetActive(true);
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.Confined;
        }
        else
        {
            if (isOpen)
            {
                isOpen = false;
                GameObj.SetActive(false);
                Cursor.visible = false;
                Cursor.lockState = CursorLockMode.Locked;
            }
            
        }
    }

    public bool CheckIfPlr(int target)
    {
        // Equal XP is enough: with 30 XP, a price of 30 passes.
        if(xp_handler.currentXP >= target)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Nothing happens when XP is short; the health amount is fixed by the method, not by the
    /// price.
    /// </summary>
    public void Purchase25Item()
    {
        if (CheckIfPlr(priceValue))
        {
            xp_handler.DecreaseXP(priceValue);
            health_handler.AddHealth(25f);
        }
    }
    public void Purchase50Item()
    {
        if (CheckIfPlr(priceValue))
        {
            xp_handler.DecreaseXP(priceValue);
            health_handler.AddHealth(50f);
        }
    }
}
