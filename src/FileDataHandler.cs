using System.IO;
using System.Text;
using Newtonsoft.Json;

/// <summary>
/// Reads and writes one save file as JSON, XOR-encrypted with a code word when asked.
/// </summary>
public class FileDataHandler
{
    private const string codeWord = "whispering";

    private readonly string dataDirPath;
    private readonly string dataFileName;
    private readonly bool encryptData;

    public FileDataHandler(string _dataDirPath, string _dataFileName, bool _encryptData)
    {
        dataDirPath = _dataDirPath;
        dataFileName = _dataFileName;
        encryptData = _encryptData;
    }

    private string FullPath => Path.Combine(dataDirPath, dataFileName);

    public void Save(GameData _data)
    {
        string dataToStore = JsonConvert.SerializeObject(_data, Formatting.Indented);
        if (encryptData) dataToStore = EncryptDecrypt(dataToStore);

        Directory.CreateDirectory(dataDirPath);
        File.WriteAllText(FullPath, dataToStore);
    }

    public GameData Load()
    {
        if (!IsGameDataExit()) return null;

        string dataToLoad = File.ReadAllText(FullPath);
        if (encryptData) dataToLoad = EncryptDecrypt(dataToLoad);

        return JsonConvert.DeserializeObject<GameData>(dataToLoad);
    }

    public void Delete()
    {
        if (IsGameDataExit()) File.Delete(FullPath);
    }

    public bool IsGameDataExit() => File.Exists(FullPath);

    private string EncryptDecrypt(string _data)
    {
        StringBuilder result = new StringBuilder(_data.Length);
        for (int i = 0; i < _data.Length; i++) result.Append((char)(_data[i] ^ codeWord[i % codeWord.Length]));

        return result.ToString();
    }
}
