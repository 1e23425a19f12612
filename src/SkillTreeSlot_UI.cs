/*
 * One node of the skill tree. Left click tries to unlock it, right click locks it together with
 * every unlocked skill after it, and hovering shows its tooltip. Unlocking fires onClickWhenLocked
 * and locking fires onClickWhenUnlocked, which SkillLine_UI_Controller uses to fade its lines. The
 * unlocked flag is saved and loaded under the skill name through ISaveManager, so two slots with
 * one name share one entry.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static EquipmentSO;

public class SkillTreeSlot_UI : MonoBehaviour, ISaveManager, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    private SkillTree_UI skillTree_UI;

    public bool unlocked;
    [SerializeField] private Color lockColor;
    [SerializeField] private SkillTreeSlot_UI[] shouldBeUnlocked;
    [SerializeField] private SkillTreeSlot_UI[] shouldBeLocked;
    [SerializeField] private SkillTreeSlot_UI[] successorSkills;

    [Header("Skill info")]
    [SerializeField] private Image skillImage;
    [SerializeField] private string skillName;
    [TextArea]
    [SerializeField] private string skillDescription;

    [Header("Skill unlock soul need")]
    [SerializeField] private int soulCost;

    public Action onClickWhenLocked;
    public Action onClickWhenUnlocked;

    public string GetSkillName() => skillName;
    public string GetSkillDescription() => skillDescription;
    public Image GetSkillImage() => skillImage;
    public int GetSkillSoulCost() => soulCost;

    private void OnValidate() => gameObject.name = "SkillTreeSlot_UI - " + skillName;

    private void Awake()
    {
        skillTree_UI = GetComponentInParent<SkillTree_UI>();
    }


    private void Start()
    {
        skillImage = GetComponent<Image>();
        skillImage.color = lockColor;

        if (unlocked) skillImage.color = Color.white;
    }

    public void UnlockSkillSlot()
    {
        bool canUnlock = false;

        // At least one slot in shouldBeUnlocked must be unlocked, not all of them. An empty array
        // sets no requirement.
        for (int i = 0; i < shouldBeUnlocked.Length; i++)
        {
            if (shouldBeUnlocked[i].unlocked) canUnlock = true;
        }

        if (!canUnlock && shouldBeUnlocked.Length != 0 )
        {
            // Each refusal shows its own message number, so the order of these checks decides
            // which message the player sees.
            UI.instance.TrunOnSkillUnlockMessage(1);
            return;
        } 

        // Any unlocked slot in shouldBeLocked blocks this one, so mutually exclusive branches
        // cannot both be taken.
        for (int i = 0; i < shouldBeLocked.Length; i++)
        {
            if (shouldBeLocked[i].unlocked)
            {
                UI.instance.TrunOnSkillUnlockMessage(2);
                return;
            }
        }

        if(!PlayerManager.instance.HaveEnoughSoul(soulCost))
        {
            UI.instance.TrunOnSkillUnlockMessage(3);
            return;
        }

        unlocked = true;
        skillImage.color = Color.white;

        if (onClickWhenLocked != null) onClickWhenLocked();
    }

    public void LockSkillSlot()
    {
        // Locking refunds the soul cost through RollbackSoul before clearing the flag.
        PlayerManager.instance.RollbackSoul(soulCost);

        unlocked = false;
        skillImage.color = lockColor;

        if (onClickWhenUnlocked != null) onClickWhenUnlocked();
    }

    public void RollbackSkillTree()
    {
        // 离前端最近
        if(successorSkills.Length == 0)
        {
            LockSkillSlot();
            return;
        }

        // Rollback is depth first: every unlocked successor is rolled back recursively before this
        // slot locks. For A with successor B, which has successor C, C locks first, then B, then
        // A, and each one refunds its own cost.
        foreach (SkillTreeSlot_UI successorSkill in successorSkills)
        {
            if (successorSkill.unlocked) successorSkill.RollbackSkillTree();

        }

        LockSkillSlot();
    }

    #region Pointer
    public void OnPointerClick(PointerEventData eventData)
    {
        if(eventData.button == PointerEventData.InputButton.Right)
        {
            if (unlocked) RollbackSkillTree();
        }
        else if(eventData.button == PointerEventData.InputButton.Left)
        {
            if (!unlocked) UnlockSkillSlot();
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        UI.instance.skillTreeToolTip_UI.ShowToolTip(this);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        UI.instance.skillTreeToolTip_UI.HideToolTip();
    }
    #endregion

    #region SaveManager
    public void LoadData(GameData _data)
    {
        bool hasValue;
        // A skill missing from the saved data keeps its current flag.
        if (_data.skillTree.TryGetValue(skillName, out hasValue)) unlocked = hasValue;
    }
    public void SaveData(ref GameData _data)
    {
        // The existing key is removed before adding, because Dictionary.Add throws on a duplicate
        // key.
        if (_data.skillTree.ContainsKey(skillName))
        {
            _data.skillTree.Remove(skillName);
            _data.skillTree.Add(skillName, unlocked);
        }
        else _data.skillTree.Add(skillName, unlocked);
    }
    #endregion

}
