/*
 * Soul counter on the skill tree screen. It shows the player's soul amount when started or
 * enabled. On each change event while active, it counts the shown number toward the new amount
 * over 1.75 seconds of unscaled time.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class SkillTree_UI : MonoBehaviour
{
    [Header("Soul info")]
    [SerializeField] private TextMeshProUGUI soulAmountText;
    [SerializeField] private int lastTimeSoulAmount;
    private Coroutine soulAmountCoroutine;

    private void Awake()
    {
        PlayerManager.instance.onSoulAmountChanged += UpdateSoulAmount;
    }

    private void Start() => UpdateSoulAmountStatic();

    private void OnEnable() => UpdateSoulAmountStatic();

    private void UpdateSoulAmountStatic() => soulAmountText.text = (lastTimeSoulAmount = PlayerManager.instance.soulAmount).ToString();

    private void UpdateSoulAmount()
    {
        // Changes made while inactive are skipped, and OnEnable later shows the current amount
        // directly.
        if (!this.gameObject.activeInHierarchy) return;

        if (soulAmountCoroutine != null) StopCoroutine(soulAmountCoroutine);

        soulAmountCoroutine = StartCoroutine(SoulAmountChanged(PlayerManager.instance.soulAmount));
    }
    IEnumerator SoulAmountChanged(int _finalSoulAmount)
    {
        float currentSoulAmount = lastTimeSoulAmount;
        lastTimeSoulAmount = _finalSoulAmount;

        float duration = 1.75f;
        float elapsedTime = 0;

        while (elapsedTime < duration)
        {
            // Each frame lerps from the previously shown value, not from the starting one, so the
            // number moves quickly early on. The line after the loop writes the exact target.
            currentSoulAmount = Mathf.Lerp(currentSoulAmount, _finalSoulAmount, elapsedTime / duration);
            soulAmountText.text = Mathf.RoundToInt(currentSoulAmount).ToString();
            elapsedTime += Time.unscaledDeltaTime;
            yield return null;
        }

        soulAmountText.text = _finalSoulAmount.ToString();
    }
}
