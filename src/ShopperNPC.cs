/*
 * Turns on an NPC's shop and talk buttons, finds its ItemDrop at Awake, and plays a throw sound
 * after a 0.1-second real-time delay that a zero time scale doesn't hold back.
 */
using System.Collections;
using UnityEngine;

public class ShopperNPC : MonoBehaviour
{
    public ItemDrop itemDrop;

    [SerializeField] private GameObject shopButton;
    [SerializeField] private GameObject talkButton;
    [SerializeField] private AudioSource throwSound;

    private void Awake() => itemDrop = GetComponent<ItemDrop>();

    public void TurnOnShopButton() => shopButton.SetActive(true);

    public void TurnOnTalkButton() => talkButton.SetActive(true);

    public IEnumerator Wait2PlayThrowSound()
    {
        yield return new WaitForSecondsRealtime(0.1f);

        throwSound.Play();
    }
}
