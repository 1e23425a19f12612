using UnityEngine;

/// <summary>
/// The equipment asset type; the UI scripts import it with using static.
/// </summary>
public class EquipmentSO : ScriptableObject
{
}
