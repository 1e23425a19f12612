/*
 * Sets or clears the shared UI input lock.
 */
using UnityEngine;

public class CurrentSceneName_UI : MonoBehaviour
{
    public void LockUI() => UI.instance.UIInputLock = true;

    public void ReleaseUI() => UI.instance.UIInputLock = false;
}
