// A stand-in for the engine's Android bridge (UnityEngine) and, through it, for the phone's ad, share,
// review, leaderboard and analytics plugin, which is not rebuilt: each call is printed to standard
// output with its class, method and arguments.
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public override string ToString()
        {
            return className;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Player.Print("plugin " + className + "." + methodName + "(" + string.Join(", ", args.Select(a => a is string ? "\"" + a + "\"" : a)) + ")");
        }

        // currentActivity stands for the player's activity.
        public FieldType GetStatic<FieldType>(string fieldName) where FieldType : AndroidJavaObject
        {
            return (FieldType)new AndroidJavaObject(fieldName);
        }
    }
}
