// Stand-in for the Unity engine's Android bridge and for the phone (a device): the player's current activity
// answers from what the host sets, keeps the object name it is given and messages that object.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public virtual void Call(string methodName, params object[] args) { }
        public virtual T Call<T>(string methodName, params object[] args) => default;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;
        public AndroidJavaClass(string className) { this.className = className; }

        public T GetStatic<T>(string fieldName) =>
            className + "." + fieldName == "com.unity3d.player.UnityPlayer.currentActivity" ? (T)(object)PhoneActivity.current : default;
    }

    public class PhoneActivity : AndroidJavaObject
    {
        public static PhoneActivity current = new PhoneActivity();
        public bool sensor;
        public float[] rotation = { 0, 0, 0, 1 };
        public string gameObjectName;

        public override void Call(string methodName, params object[] args)
        {
            if (methodName == "setGameObjectName") gameObjectName = (string)args[0];
        }

        public override T Call<T>(string methodName, params object[] args) =>
            methodName == "getSensorStatus" ? (T)(object)sensor : methodName == "getRotation" ? (T)(object)rotation : default;

        // What the phone does on a magnet or NFC event: it messages the object it was given.
        public void Send(string message)
        {
            GameObject.Find(gameObjectName)?.transform.SendMessage(message, "");
        }
    }
}
