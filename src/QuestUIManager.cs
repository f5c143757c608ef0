/*
 * Drives the quest offer panel and the small active-quest readout. GiveQuest stores the offered
 * quest in questProposal and fills the panel. AcceptQuest marks that quest active, hands it to the
 * quest manager, copies its title and short text to the readout, and closes the panel. endQuest
 * passes the same stored quest to the manager for completion and then clears it. AcceptQuest
 * therefore has to follow GiveQuest, and endQuest acts on whichever quest was last offered.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class QuestUIManager : MonoBehaviour
{
    [SerializeField]
    private GameObject giver;
    [SerializeField]
    private QuestManager qManager;
    [SerializeField]
    private GameObject questPanel;
    [SerializeField]
    private TMP_Text TitleTxt, AuthorTxt, MainBodyTxt, XPReward;
    [SerializeField]
    private Image smallImage;
    [SerializeField]
    private TMP_Text shortTitle;
    [SerializeField]
    private TMP_Text shortDescription;
    
    private Quest questProposal;

    private void Update()
    {
        // The short texts keep their own RGB but copy smallImage's alpha every frame, so they fade
        // together with it.
        shortTitle.color = new Color(shortTitle.color.r, shortTitle.color.g, shortTitle.color.b, smallImage.color.a);
        shortDescription.color = new Color(shortDescription.color.r, shortDescription.color.g, shortDescription.color.b, smallImage.color.a);
    }

    public void GiveQuest(Quest quest)
    {
        questProposal = quest;
        TitleTxt.text = quest.title;
        AuthorTxt.text = quest.QuestGiver;
        MainBodyTxt.text = quest.long_description;
        XPReward.text = quest.XP_Reward.ToString();
        questPanel.SetActive(true);
    }

    public void AcceptQuest()
    {
        Destroy(giver);
        questProposal.isActive = true;
        qManager.AddQuest(questProposal);
        shortTitle.text = questProposal.title;
        shortDescription.text = questProposal.short_description;
        RemoveUI();
    }

    public void endQuest()
    {
        qManager.RemoveQuest(questProposal);
        questProposal = null;
    }

    public void RemoveUI()
    {
        TitleTxt.text = "";
        AuthorTxt.text = "";
        MainBodyTxt.text = "";
        XPReward.text = "";
        questPanel.SetActive(false);
    }

    /// <summary>
    /// This only resets the readout text; it leaves the quest list and questProposal untouched.
    /// </summary>
    public void OnEndQuest()
    {
        shortTitle.text = "No Quest";
        shortDescription.text = "No quest currently active!";
    }
}
