// Stand-in for the phone's Android runtime as the engine reaches it, not the runtime itself: it
// records what is set on an intent and, on startActivity, prints the intent with its action, type
// and extras.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Android Java objects without running Java: intent setters are recorded,
    /// startActivity prints the intent, and other method names are ignored, where Unity would
    /// invoke them.
    /// </summary>
    public class AndroidJavaObject
    {
        protected readonly string className;
        readonly object value;
        string action, type;
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            value = args.Length > 0 ? args[0] : null;
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            // Unity returns the Java method's result; this stub returns the object itself when it
            // fits T, and the default otherwise.
            return this is T self ? self : default;
        }

        public void Call(string methodName, params object[] args)
        {
            switch (methodName)
            {
                case "setAction": action = (string)args[0]; break;
                case "setType": type = (string)args[0]; break;
                case "putExtra": extras[(string)args[0]] = args[1]; break;
                case "startActivity": Engine.Print("intent " + ((AndroidJavaObject)args[0]).Describe()); break;
            }
        }

        string Describe() => "action " + action + " type " + type + string.Concat(extras.Select(e =>
            " " + e.Key + "=\"" + e.Value + "\"")).Replace("\r", "").Replace("\n", "\\n");

        public override string ToString() => value?.ToString() ?? className;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static readonly Dictionary<string, string> intentConstants = new Dictionary<string, string>
        {
            { "ACTION_SEND", "android.intent.action.SEND" },
            { "EXTRA_STREAM", "android.intent.extra.STREAM" },
            { "EXTRA_TEXT", "android.intent.extra.TEXT" },
            { "EXTRA_SUBJECT", "android.intent.extra.SUBJECT" },
        };

        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName)
        {
            if (fieldName == "currentActivity") return (T)(object)new AndroidJavaObject("android.app.Activity");
            return (T)(object)intentConstants[fieldName];
        }

        /// <summary>Uri.parse: an object that holds the text it was given.</summary>
        public T CallStatic<T>(string methodName, params object[] args) => (T)(object)new AndroidJavaObject(className, args);
    }
}
