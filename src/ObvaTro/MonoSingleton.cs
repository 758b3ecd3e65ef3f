/*
 * Gives each subclass T a single component instance that survives scene loads. Instance finds an
 * existing T in the scene or creates a GameObject carrying one. Awake adopts the first instance
 * and destroys the GameObjects of later duplicates. OnDestroy of the kept instance runs OnQuit and
 * blocks further access. Static fields exist once per closed type T.
 */
using UnityEngine;
using System.Diagnostics;

namespace ObvaTro
{
    public abstract class MonoSingleton<T> : MonoBehaviour
        where T : MonoSingleton<T>
    {
        private static T singleInstance;

        /// <summary>
        /// Set when the kept instance is destroyed and never cleared here, so Instance logs and
        /// returns null from then on.
        /// </summary>
        private static bool onQuit = false;
        
        protected MonoSingleton()
        {
        }

        public static T Instance
        {
            get
            {
                if (onQuit)
                {
                    UnityEngine.Debug.LogError("MonoSingleton<"+ typeof(T).ToString() + "> - can't not created on application quit");
                    return null;
                }

                if (MonoSingleton<T>.singleInstance == null)
                {
                    MonoSingleton<T>.singleInstance = UnityEngine.Object.FindObjectOfType<T>();
                    if (MonoSingleton<T>.singleInstance == null)
                    {
                        // Adding the component runs its Awake, which stores it and calls OnAwake
                        // before GetComponent returns.
                        MonoSingleton<T>.singleInstance = new GameObject(typeof(T).ToString(), typeof(T)).GetComponent<T>();
                    }
                }
                return MonoSingleton<T>.singleInstance;
            }
        }

        public static bool IsInstantiated
        {
            get
            {
                // Does not create an instance, and Unity's null check makes a destroyed instance
                // read as false.
                return (MonoSingleton<T>.singleInstance == null) ? false : true;
            }
        }



        private void Awake()
        {
            if (MonoSingleton<T>.singleInstance == null || MonoSingleton<T>.singleInstance == this)
            {
                DontDestroyOnLoad(base.gameObject);
                MonoSingleton<T>.singleInstance = (this as T);
                MonoSingleton<T>.singleInstance.OnAwake();
            }
            else
            {
                // A duplicate's own OnDestroy leaves the stored instance alone because of the
                // equality check there.
                Destroy(base.gameObject);
            }
        }

        private void OnDestroy()
        {
            if (MonoSingleton<T>.singleInstance == this)
            {
                onQuit = true;
                MonoSingleton<T>.singleInstance.OnQuit();
                MonoSingleton<T>.singleInstance = (T)((object)null);
            }
        }

        protected virtual void OnAwake()
        {
        }

        protected virtual void OnQuit()
        {
        }

    }

}
