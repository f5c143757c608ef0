/*
 * Shows a hint when the player enters the sign's trigger, and opens a sign panel with the
 * configured title, author and body when E is pressed while the player is inside. canSeeTxt is set
 * on enter and cleared on exit, and it is the only gate between the key press and Sign. Leaving
 * the trigger hides the hint, closes the panel, empties its texts, and hides and locks the cursor.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class SignScript : MonoBehaviour
{

    [SerializeField]
    private TMP_Text hint_TXT;
    [SerializeField]
    private Transform hint_Panel;
    private bool canSeeTxt = false;

    [Header("UI Elements")]
    [SerializeField]
    private GameObject SignObj;
    [SerializeField]
    private TMP_Text Title_Txt, Author_Txt, Body_Txt;
    [Header("Sign Text")]
    [SerializeField]
    private string Title, Author, Body;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            Cursor.visible = false;
            hint_Panel.gameObject.SetActive(true);
            hint_TXT.text = "Press 'E' to read sign!";
            // Places the hint one unit above the sign and 0.3 further along z.
            hint_Panel.transform.position = transform.position + new Vector3(0, 1f, 0.3f);
            canSeeTxt = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            Cursor.lockState = CursorLockMode.Locked;
            canSeeTxt = false;
            hint_TXT.text = "";
            hint_Panel.gameObject.SetActive(false);
            // While hidden, the hint is parked at the world origin.
            hint_Panel.transform.position = new Vector3 (0, 0, 0);
            Cursor.visible = false;
            SignObj.SetActive(false);
            Title_Txt.text = "";
            Author_Txt.text = "";
            Body_Txt.text = "";
        }
    }

    private void Update()
    {
        // GetKeyDown is true only on the frame the key goes down, so holding E calls Sign once,
        // not every frame.
        if (Input.GetKeyDown("e"))
        {
            if (canSeeTxt)
            {
                Sign();
            }
        }
    }

    private void Sign()
    {
        // The cursor is shown and confined to the window while the sign is open; exit reverses
        // both.
        Cursor.visible = true;
            Cursor.lockState = CursorLockMode.Confined;
        SignObj.SetActive(true);
        Title_Txt.text = Title;
        Author_Txt.text = Author;
        Body_Txt.text = Body;

    }
}
