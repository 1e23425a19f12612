/*
 * Shows one player stat's name and current value, and shows its description in the stat tooltip
 * while hovered. The value is read from the player's stats by StatType on Start and whenever
 * UpdateStatValueUI is called.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using static EntityStats;
using static EquipmentSO;

public class StatSlot_UI : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{

    [SerializeField] private string statName;
    [SerializeField] private StatType statType;

    [SerializeField] private TextMeshProUGUI statValueText;
    [SerializeField] private TextMeshProUGUI statNameText;

    [TextArea]
    [SerializeField] private string statDescription;

    private void OnValidate()
    {
        // In the editor, the GameObject and the name label take their text from statName.
        gameObject.name = "Stat - " + statName;

        if (statNameText != null) statNameText.text = statName;
        statValueText.text = "521";
    }

    private void Start() => UpdateStatValueUI();


    public void UpdateStatValueUI()
    {
        Player player = PlayerManager.instance.player;

        // Without player stats, the text keeps its previous value.
        if (player.playerStats != null) statValueText.text = player.playerStats.GetStat2Modify(statType).GetValue().ToString();
    }

    public void OnPointerEnter(PointerEventData eventData) => UI.instance.statToolTip_UI.ShowStatToolTip(statDescription,transform);

     public void OnPointerExit(PointerEventData eventData) => UI.instance.statToolTip_UI.HideStatToolTip();
}
