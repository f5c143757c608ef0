/*
 * Lets the player jump to TP_To_Part by pressing E, but only while inside this trigger and while
 * the quest manager reports an active quest. Enter and stay both check that condition; when it
 * holds, they set isAllowed and show the hint text 0.3 units above this object. Update moves the
 * player on the frame E goes down.
 */
using UnityEngine;

public class TeleportScript : MonoBehaviour
{
    [SerializeField]
    private Transform player;
    [SerializeField]
    private Transform TP_To_Part;

    bool isAllowed = false;

    [Header("UI References")]
    [SerializeField]
    private TMPro.TMP_Text hint_TXT;
    [SerializeField]
    private Transform hint_Panel;
    [SerializeField]
    private string HintText;

    [Header("Quest Reference")]
    [SerializeField]
    private QuestManager questHandler;
    private void Update()
    {
        // The quest is not checked here, so isAllowed stays true until the player exits, even if
        // the quest ends first.
        if(Input.GetKeyDown(KeyCode.E) && isAllowed)
        {
            player.transform.position = TP_To_Part.transform.position;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            // With no active quest, entering shows nothing and leaves isAllowed as it was.
            if(questHandler.isPlayingQuest() == true)
            {
                isAllowed = true;
                hint_Panel.gameObject.SetActive(true);
                hint_Panel.gameObject.transform.position = transform.position + new Vector3(0, 0.3f, 0);
                hint_TXT.text = HintText;
            }

        }
    }


    /// <summary>
    /// Stay re-checks, so accepting a quest while inside enables teleporting without re-entering.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player" && questHandler.isPlayingQuest() == true)
        {
            isAllowed = true;
            hint_Panel.gameObject.SetActive(true);
            hint_Panel.gameObject.transform.position = transform.position + new Vector3(0, 0.3f, 0);
            hint_TXT.text = HintText;
        }
    }



    /// <summary>
    /// The player leaving clears isAllowed and hides the hint.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            isAllowed = false;
            hint_Panel.gameObject.SetActive(false);
            hint_Panel.gameObject.transform.position = new Vector3(0, 0, 0);
            hint_TXT.text = "";
        }
    }
}
