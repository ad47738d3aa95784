using UnityEngine;

/// <summary>
/// Receives the phone's magnet and NFC messages and passes each on to the callback named for it on this object.
/// </summary>
public class BeeSensorMagnetNFC : MonoBehaviour
{
    public string onMagnetCallback;
    public string onNFCInsertCallback;
    public string onNFCRemoveCallback;

    void onMagnet(string message)
    {
        callback(onMagnetCallback, message);
    }

    void onNFCInsert(string message)
    {
        callback(onNFCInsertCallback, message);
    }

    void onNFCRemove(string message)
    {
        callback(onNFCRemoveCallback, message);
    }

    private void callback(string name, string message)
    {
        if (name != null && name != string.Empty)
        {
            SendMessage(name, message);
        }
    }
}
