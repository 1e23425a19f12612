/*
 * Fills a material tooltip with the item's name and description, then shows it. It shows no type
 * or effects, and hiding just deactivates it.
 */
using TMPro;
using UnityEngine;

public class MaterialToolTip_UI : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI materialNameText;
    [SerializeField] private TextMeshProUGUI materialDescriptionText;

    public void ShowToolTip(ItemData _material)
    {
        materialNameText.text = _material.itemName;
        materialDescriptionText.text = _material.GetLiteraryDescription();

        gameObject.SetActive(true);
    }

    public void HideToolTip() => gameObject.SetActive(false);
}
