/*
 * Confirms deleting a save: SetFile2Delete stores the slot, DeleteButton removes its file and
 * resets the slot, and CancelButton only hides the dialog.
 */
using UnityEngine;
public class CheckDeleteWindow_UI : MonoBehaviour
{
    [SerializeField] SaveFileSlot archive2Delete;
    FileDataHandler fileHandler;

    private void Start()
    {
        gameObject.SetActive(false);
    }

    public void SetFile2Delete(SaveFileSlot archive)
    {
        archive2Delete = archive;
    }

    public void DeleteButton()
    {
        // The handler is built anew on each delete, so it uses the file name of the slot stored at
        // that moment.
        fileHandler = new FileDataHandler(Application.persistentDataPath, archive2Delete.GetFileName(), SaveManager.instance.GetNeedEncryptData());
        fileHandler.Delete();
        archive2Delete.InitSaveFileSlot();
        gameObject.SetActive(false);
    }

    public void CancelButton()
    {
        gameObject.SetActive(false);
    }
}
