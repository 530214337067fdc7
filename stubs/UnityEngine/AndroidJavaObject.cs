// Stands in for UnityEngine.AndroidJavaObject on the stand-in Android device. The only Java objects
// are UnityPlayer's currentActivity (the device) and the java.lang.String its queries return: the
// activity answers a query named in StandInSettings.device (a name missing there fails, as a Java
// exception would) and logs every other call with its arguments; it never calls back by itself,
// so no login or payment result ever comes from it.
using System;
using System.Globalization;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string m_ClassName;
        readonly string m_Text;

        internal AndroidJavaObject(string className, string text)
        {
            m_ClassName = className;
            m_Text = text;
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (m_ClassName != "com.unity3d.player.UnityPlayer" || fieldName != "currentActivity")
            {
                throw new InvalidOperationException("java.lang.NoSuchFieldError: " + m_ClassName + "." + fieldName);
            }
            return (FieldType)(object)new AndroidJavaObject("android.app.Activity", null);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            if (m_ClassName == "java.lang.String" && methodName == "toString")
            {
                return (ReturnType)(object)m_Text;
            }
            string answer;
            if (m_ClassName != "android.app.Activity" || !StandInSettings.device.TryGetValue(methodName, out answer))
            {
                throw new InvalidOperationException("java.lang.NoSuchMethodError: " + m_ClassName + "." + methodName);
            }
            return answer == null ? default(ReturnType) : (ReturnType)(object)new AndroidJavaObject("java.lang.String", answer);
        }

        public void Call(string methodName, params object[] args)
        {
            string[] texts = Array.ConvertAll(args, arg => arg == null ? "null" : Convert.ToString(arg, CultureInfo.InvariantCulture));
            Debug.Log("currentActivity." + methodName + "(" + string.Join(", ", texts) + ")");
        }

        public void Dispose()
        {
        }
    }
}
