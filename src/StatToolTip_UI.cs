using TMPro;
using UnityEngine;

public class StatToolTip_UI : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI statDescriptionText;

    /// <summary>
    /// Shows the description next to the stat slot it describes.
    /// </summary>
    public void ShowStatToolTip(string _statDescription, Transform _statSlot)
    {
        statDescriptionText.text = _statDescription;
        transform.position = _statSlot.position;

        gameObject.SetActive(true);
    }

    public void HideStatToolTip() => gameObject.SetActive(false);
}
