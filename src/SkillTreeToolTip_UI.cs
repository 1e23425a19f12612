/*
 * Fills a skill tooltip from a skill tree slot's name, description and soul cost, then shows it.
 */
using TMPro;
using UnityEngine;

public class SkillTreeToolTip_UI : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI skillNameText;
    [SerializeField] private TextMeshProUGUI skillDescriptionText;
    [SerializeField] private TextMeshProUGUI skillSoulCostText;

    public void ShowToolTip(SkillTreeSlot_UI _skillSlot)
    {
        skillNameText.text = _skillSlot.GetSkillName();
        skillDescriptionText.text = _skillSlot.GetSkillDescription();
        // A cost of 5 shows as "Soul: 5".
        skillSoulCostText.text = "Soul: " + _skillSlot.GetSkillSoulCost().ToString();

        gameObject.SetActive(true);
    }

    public void HideToolTip() => gameObject.SetActive(false);
}
