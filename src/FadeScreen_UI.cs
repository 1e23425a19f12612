/*
 * Drives the loading screen between scenes. StartLoading picks a random background, pauses the
 * game, starts the tips and fades the progress slider in. UpdateLoadingSlider sets a target that
 * Update eases the slider toward, using unscaled time. Once the slider is within 0.01 of the
 * target and the tip has finished typing, it hides the tips, fades the slider out and triggers the
 * FadeOut animation. The slider fade-out then starts the player's invincibility.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FadeScreen_UI : MonoBehaviour
{
    public Animator anim;
    public Slider loadSlider;
    public List<Sprite> loadingImages;

    [Header("Loading info")]
    [SerializeField] bool isLoadingFinished;
    /// <summary>
    /// The progress to reach, set through UpdateLoadingSlider; the slider only advances while this
    /// is at or above currentValue.
    /// </summary>
    [SerializeField] float targetValue;
    [SerializeField] float currentValue;
    /// <summary>
    /// Despite the name, it divides the remaining gap, so each frame covers a fraction of what is
    /// left.
    /// </summary>
    [SerializeField] float minimumLoadingTime = 2f;

    [Header("Slider fade info")]
    [SerializeField] float colorChangeSpeed;
    [SerializeField] Image sliderBackground;
    [SerializeField] Image sliderFill;

    [Header("Current Scene Name")]
    [SerializeField] GameObject currentSceneName;
    [SerializeField] int currentSceneNameShowTimes = 1;

    private void Awake()
    {
        anim = GetComponent<Animator>();
        loadSlider = GetComponentInChildren<Slider>();
    }

    private void Start()
    {
        currentSceneName.SetActive(false);

        StartLoading();
    }

    private void Update()
    {
        if (isLoadingFinished)
            return;

        if (currentValue <= targetValue)
        {
            float diff = targetValue - currentValue;

            if (diff < 0.01f)
            {
                AudioManager.instance.playAmbinet = true;
                AudioManager.instance.ReturnBGM();

                // This returns before the slider advance below, so loading cannot finish until the
                // tip is fully typed; the audio calls above repeat every frame while it waits.
                if (UI.instance.gameTips.isGameTipsCompleted == false)
                    return;

                UI.instance.gameTips.HideGameTips();

                isLoadingFinished = true;
                StartCoroutine(SliderFadeOut());

                StartFadeOut();
            }
            else if(diff < 0.2f)
            {
                AudioManager.instance.playAmbinet = true;
                AudioManager.instance.ReturnBGM();
            }

            // Eases toward the target: with a diff of 0.5, minimumLoadingTime of 2 and a 0.016 s
            // frame, the step is 0.5 / 2 * 0.016 = 0.004. The step shrinks as the gap closes, and
            // Min stops it from overshooting.
            float speed = diff / minimumLoadingTime * Time.unscaledDeltaTime;

            currentValue += Mathf.Min(speed, diff);
            loadSlider.value = currentValue;
        }
    }

    public void StartLoading()
    {
        // Integer Random.Range excludes its upper bound, so this picks a valid index into
        // loadingImages.
        GetComponent<Image>().sprite = loadingImages[Random.Range(0, loadingImages.Count)];

        isLoadingFinished = false;
        currentValue = 0;

        UI.instance.PauseGame();

        UI.instance.gameTips.StartShowGameTips();
        
        AudioManager.instance.StopFailedBGM();

        StartCoroutine(SliderFadeIn());
    }

    public void StartFadeIn()
    {
        AudioManager.instance.PlayFailedBGM();

        AudioManager.instance.playAmbinet = false;

        anim.SetTrigger("FadeIn");
    }

    public void StartFadeOut()
    {
        anim.SetTrigger("FadeOut");
    }

    IEnumerator SliderFadeOut()
    {
        float currentAlpha = 1;

        // The loop stops at 0.05 rather than 0 because the step varies with frame time; the lines
        // after it then set the alpha to exactly 0.
        while (currentAlpha > 0.05f)
        {
            currentAlpha -= Time.unscaledDeltaTime * colorChangeSpeed;

            sliderBackground.color = new Color(sliderBackground.color.r, sliderBackground.color.g,sliderBackground.color.b, currentAlpha);
            sliderFill.color = new Color(sliderFill.color.r, sliderFill.color.g, sliderFill.color.b, currentAlpha);
            yield return null;
        }

        sliderBackground.color = new Color(sliderBackground.color.r, sliderBackground.color.g, sliderBackground.color.b, 0);
        sliderFill.color = new Color(sliderFill.color.r, sliderFill.color.g, sliderFill.color.b, 0);

        loadSlider.gameObject.SetActive(false);

        // Starts the player's invincibility only once the slider has fully faded.
        StartCoroutine(PlayerManager.instance.player.playerStats.SetIntoInvincibleState());
    }

    IEnumerator SliderFadeIn()
    {
        loadSlider.gameObject.SetActive(true);

        float currentAlpha = 0;

        while (currentAlpha < 0.95f)
        {
            currentAlpha += Time.unscaledDeltaTime * colorChangeSpeed;

            sliderBackground.color = new Color(sliderBackground.color.r, sliderBackground.color.g, sliderBackground.color.b, currentAlpha);
            sliderFill.color = new Color(sliderFill.color.r, sliderFill.color.g, sliderFill.color.b, currentAlpha);
            yield return null;
        }

        sliderBackground.color = new Color(sliderBackground.color.r, sliderBackground.color.g, sliderBackground.color.b, 1);
        sliderFill.color = new Color(sliderFill.color.r, sliderFill.color.g, sliderFill.color.b, 1);
    }

    public void CancelGamePause()
    {
        UI.instance.ContinueGame();
    }

    public void UpdateLoadingSlider(float _value)
    {
        targetValue = _value;
    }

    /// <summary>
    /// Shows the scene name only while the counter is above zero; with the default of 1, it appears
    /// once per lifetime of this component.
    /// </summary>
    public void ShowCurrentSceneName()
    {
        if (currentSceneNameShowTimes > 0)
        {
            currentSceneNameShowTimes--;
            currentSceneName.GetComponent<TextMeshProUGUI>().text = SceneManager.GetActiveScene().name;
            currentSceneName.SetActive(true);
        }
    }
}
