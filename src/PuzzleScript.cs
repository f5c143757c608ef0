/*
 * Runs a rotate-the-image puzzle: StartGame freezes the player, stores the chest details, shows a
 * random texture and turns it away from upright, SpinImage applies the player's turns, and Update
 * checks each frame for upright. On success it resets the chest, grants XP, gives a power-up for
 * gold chests, frees the body except rotation and closes the UI 3.5 seconds later.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PuzzleScript : MonoBehaviour
{
    [SerializeField] private Rigidbody2D playerRB;
    [SerializeField] private Minotro_Player_Move player;
    [SerializeField] private bool playing;
    [SerializeField] private Transform _image;
    [SerializeField] private RawImage image;
    [SerializeField] private List<Texture> images = new List<Texture>();
    private float rotValue;
    private bool isGold;
    private int xpR1;
    private int xpR2;
    private Vector3Int chestPos;
    private string chestNam;
    [SerializeField] private ChestScript chest_Handler;
    [SerializeField] PowerUps_Handler powerUps_Handler;

    private int GenerateRandomNumber()
    {
        // The integer Random.Range excludes its upper bound, so this returns 30 to 330 in steps of
        // 30 and never adds a full turn.
        return Random.Range(1,12) * 30;
    }

    public void SpinImage(int rot)
    {
        rotValue += rot;
        _image.eulerAngles = new Vector3(_image.eulerAngles.x, _image.eulerAngles.y, rotValue);
    }

    public void StartGame(int minXP ,int maxXP, bool chestGold, Vector3Int chestPosition, string chestString)
    {
        playerRB.constraints = RigidbodyConstraints2D.FreezeAll;
        Cursor.visible = true;
        player.isFrozen = true;
        xpR1 = minXP;
        xpR2 = maxXP;
        isGold = chestGold;
        chestPos = chestPosition;
        chestNam = chestString;
        int num = Random.Range(0, images.Count);

        image.texture = images[num];

        SpinImage(GenerateRandomNumber());
        playing =  true;
    }

    public void Update()
    {
        if (playing)
        {
            Cursor.lockState = CursorLockMode.Confined;
            Cursor.visible = true;
            // eulerAngles.z reads back between 0 and 360, so upright may appear near either end;
            // both are checked within half a degree, e.g. a rotValue of 360 reads as 0.
            if (Mathf.Abs(_image.eulerAngles.z - 0) < 0.5f || Mathf.Abs(_image.eulerAngles.z - 360) < 0.5f)
            {
                // Clearing playing here makes the success branch run on a single frame only.
                playing = !playing;
                if (chest_Handler)
                {
                    chest_Handler.cReset(chestPos, chestNam);
                    chest_Handler.GrantXP(xpR1, xpR2);
                }
                if (isGold)
                {
                    isGold = false;
                    powerUps_Handler.AssignRandomPowerUp();
                }
                playerRB.constraints = RigidbodyConstraints2D.FreezeRotation;
                Invoke("CloseUI", 3.5f);
            }
        }
    }

    private void CloseUI()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        player.isFrozen = false;
        gameObject.SetActive(false);
    }
}
