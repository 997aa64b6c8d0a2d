// Stand-in for the Android device (not here): answers only the walk over the installed packages
// that MainMenuListener.checkPackageAppIsPresent makes. installedPackages is empty unless the host
// adds names.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static readonly List<string> installedPackages = new List<string>();
        readonly string packageName;

        internal AndroidJavaObject(string packageName)
        {
            this.packageName = packageName;
        }

        public T Call<T>(string methodName, params object[] args)
        {
            // Each method answers only a few names and throws NotSupportedException for any other,
            // unlike Unity, which reaches any Java method or field by name through JNI.
            switch (methodName)
            {
                case "getPackageManager":
                case "getInstalledPackages":
                    return (T)(object)new AndroidJavaObject(null);
                case "size":
                    return (T)(object)installedPackages.Count;
                case "get":
                    return (T)(object)new AndroidJavaObject(installedPackages[(int)args[0]]);
            }
            throw new NotSupportedException(methodName);
        }

        public T Get<T>(string fieldName)
        {
            if (fieldName != "packageName")
            {
                throw new NotSupportedException(fieldName);
            }
            return (T)(object)packageName;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(null)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            if (fieldName != "currentActivity")
            {
                throw new NotSupportedException(fieldName);
            }
            return (T)(object)new AndroidJavaObject(null);
        }
    }
}
