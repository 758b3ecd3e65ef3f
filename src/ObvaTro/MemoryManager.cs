/*
 * Ties loaded Unity objects to named memory scopes so that leaving a scope unloads what was loaded
 * inside it. A MemObject wrapper registers its object with the current MemoryScope when set.
 * MemoryScope keeps all its state in statics: the current scope, a stack of enclosing scopes, an
 * instance-ID lookup of registered wrappers and, during a handover, a previous scope plus the
 * wrappers touched since. BeginScope and EndScope nest. BeginNextScope must be followed by
 * EndPrevScope before other scope calls, and in that window any wrapper whose object is read moves
 * to the new scope while the rest are unloaded.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace ObvaTro
{
    public abstract class MemObject : IScopeObject
    {
        UnityEngine.Object m_memoryObject;

        abstract public void Release();

        public int scopeIndex { get; set; }
        public bool scopeUsed { get; set; }

        /// <summary>
        /// 0 stands for no object; Unity's null check also treats a destroyed object as null.
        /// </summary>
        public int objectInstanceID
        {
            get
            {
                return m_memoryObject == null ? 0 : m_memoryObject.GetInstanceID();
            }
        }

        /// <summary>
        /// Reading the object between BeginNextScope and EndPrevScope records this wrapper as used,
        /// which keeps it from being unloaded with the previous scope; scopeUsed keeps it from
        /// being listed twice.
        /// </summary>
        protected UnityEngine.Object memoryObject
        {
            get
            {
                if( m_memoryObject != null && scopeUsed == false)
                {
                    MemoryScope.SetUsedToScope(this);
                }

                return m_memoryObject;
            }
        }
        /// <summary>
        /// Accepts only the first non-null object and ignores further calls until Unload clears it,
        /// so a wrapper is registered once per load.
        /// </summary>
        protected void SetMemoryObject(UnityEngine.Object newObject)
        {
            if( newObject == null)
                return;

            if( m_memoryObject != null)
                return;

            m_memoryObject = newObject;
            MemoryScope.LoadedObject(this);
        }

        public void Unload()
        {
            if (m_memoryObject == null)
            {
                return;
            }

            // Unregisters before clearing the field because objectInstanceID reads it; clearing
            // first would give ID 0 and leave the dictionary entry behind.
            MemoryScope.UnloadedObject(this);
            Release();
            m_memoryObject = null;
        }

        public override string ToString()
        {
            if (m_memoryObject != null)
                return string.Format("{0}('{1}')", base.ToString(), m_memoryObject);
            return base.ToString();
        }
    }
    public class MemoryScope
    {
        int m_index = 0;
        string m_name = string.Empty;

        /// <summary>
        /// Instance IDs registered in this scope; the capacity is only a starting size.
        /// </summary>
        List<int> m_listLoadedObjectIDs = new List<int>(AssetManager.ManagedAsset.Count);

        /// <summary>
        /// Private, so scopes are created only through BeginScope and BeginNextScope.
        /// </summary>
        MemoryScope(string name, int index)
        {
            m_name = name;
            m_index = index;
        }

        static MemoryScope s_currentScope = null;
        static MemoryScope s_previousScope = null;
        /// <summary>
        /// Enclosing scopes; nesting depth sets a new scope's index.
        /// </summary>
        static Stack<MemoryScope> s_stackMemoryScope = new Stack<MemoryScope>();
        /// <summary>
        /// Wrappers read during a handover; SetUsedToScope fills it and EndPrevScope drains it.
        /// </summary>
        static List<IScopeObject> s_listUsedObjects = new List<IScopeObject>();
        /// <summary>
        /// Maps instance ID to wrapper across all scopes, so any scope's ID list can be unloaded
        /// through it.
        /// </summary>
        static Dictionary<int, IScopeObject> s_dictScopeObjects = new Dictionary<int, IScopeObject>();

        public string name { get { return m_name; } }

        public int index { get { return m_index; } }

        void AddLoadedObject(int instanceID)
        {
            m_listLoadedObjectIDs.Add(instanceID);
        }

        /// <summary>
        /// Skips IDs already present, so objects kept through a handover are not listed twice.
        /// </summary>
        void AddLoadedObjects(List<int> listInstanceIDs)
        {
            if( listInstanceIDs == null || listInstanceIDs.Count == 0)
            {
                return;
            }

            foreach( var instanceID in listInstanceIDs)
            {
                if(!m_listLoadedObjectIDs.Contains(instanceID))
                {
                    m_listLoadedObjectIDs.Add(instanceID);
                }
            }
        }

        /// <summary>
        /// Unload removes each wrapper from the dictionary but not from this list, which is emptied
        /// after the loop; IDs with no wrapper left are skipped by UnloadObject.
        /// </summary>
        void Clear()
        {
            foreach( var instanceID in m_listLoadedObjectIDs)
            {
                UnloadObject(instanceID);
            }

            m_listLoadedObjectIDs.Clear();
        }

        /// <summary>
        /// Unloads every listed object except those in listException, and returns only the kept IDs
        /// this scope owned: with scope IDs {10, 20, 30} and exceptions {20, 40}, 10 and 30 are
        /// unloaded and [20] is returned.
        /// </summary>
        List<int> Clear(List<int> listException)
        {
            List<int> result = new List<int>(listException.Count);

            foreach (var instanceID in m_listLoadedObjectIDs)
            {
                if(listException.Contains(instanceID))
                {
                    result.Add(instanceID);
                }
                else
                {
                    UnloadObject(instanceID);
                }
            }
            m_listLoadedObjectIDs.Clear();

            return result;
        }

        /// <summary>
        /// No-op with no open scope, or when the wrapper already carries this scope's index;
        /// otherwise records the wrapper by ID and stamps the index, where 0 means unregistered.
        /// </summary>
        public static void LoadedObject(IScopeObject loadedObject)
        {
            if (s_currentScope == null)
            {
                return;
            }

            if (s_currentScope.index == loadedObject.scopeIndex)
            {
                return;
            }

            s_dictScopeObjects[loadedObject.objectInstanceID] = loadedObject;
            s_currentScope.AddLoadedObject(loadedObject.objectInstanceID);
            loadedObject.scopeIndex = s_currentScope.index;
        }

        public static void UnloadedObject(IScopeObject unloadedObject)
        {
            s_dictScopeObjects.Remove(unloadedObject.objectInstanceID);
            unloadedObject.scopeIndex = 0;
            unloadedObject.scopeUsed = false;
        }

        static void UnloadObject(int instanceID)
        {
            IScopeObject scopeObject = null;
            s_dictScopeObjects.TryGetValue(instanceID, out scopeObject);
            if (scopeObject != null)
            {
                scopeObject.Unload();
            }
        }

        /// <summary>
        /// Has no effect outside a handover, that is while no previous scope exists.
        /// </summary>
        public static void SetUsedToScope(IScopeObject usedObject)
        {
            if (s_previousScope == null)
            {
                return;
            }

            s_listUsedObjects.Add(usedObject);
            usedObject.scopeUsed = true;
        }

        /// <summary>
        /// The index is stack depth plus one: from no scope, BeginScope("A") gets 1, and
        /// BeginScope("B") pushes A and gets 2.
        /// </summary>
        public static void BeginScope(string scopeName)
        {
            if (s_previousScope != null)
            {
                Debug.LogErrorFormat("BeginScope('{0}') is failed. call EndPrevScope() first.", scopeName);
                return;
            }

            if (s_currentScope != null)
            {
                s_stackMemoryScope.Push(s_currentScope);
            }

            s_currentScope = new MemoryScope(scopeName, s_stackMemoryScope.Count + 1);
        }

        /// <summary>
        /// Unloads the current scope's objects and restores the enclosing scope from the stack.
        /// </summary>
        public static void EndScope()
        {
            // Refused during a handover; EndPrevScope must settle the previous scope first.
            if (s_previousScope != null)
            {
                Debug.LogErrorFormat("EndScope() is failed. call EndPrevScope() first.");
                return;
            }

            if (s_currentScope == null)
            {
                return;
            }

            s_currentScope.Clear();
            s_currentScope = s_stackMemoryScope.Count > 0 ? s_stackMemoryScope.Pop() : null;
        }

        /// <summary>
        /// With no current scope this acts as an ordinary BeginScope. Otherwise the new scope
        /// reuses the current index without pushing, so kept objects' scopeIndex stays valid after
        /// the transfer.
        /// </summary>
        public static void BeginNextScope(string scopeName)
        {
            if (s_previousScope != null)
            {
                Debug.LogErrorFormat("BeginNextScope('{0}') is failed. call EndPrevScope() first.", scopeName);
                return;
            }

            if (s_currentScope == null)
            {
                BeginScope(scopeName);
                return;
            }

            // Starts a fresh record of objects read during this handover.
            s_listUsedObjects.Clear();
            s_previousScope = s_currentScope;
            s_currentScope = new MemoryScope(scopeName, s_currentScope.index);
        }

        public static void EndPrevScope()
        {
            if (s_previousScope == null)
            {
                Debug.LogFormat("MemoryScope.EndPrevScope() : not exist previous scope.");
                return;
            }

            // With a previous scope of {10, 20, 30} and 20 read since BeginNextScope, 10 and 30
            // are unloaded and 20 moves to the new scope; each used flag is reset so the object
            // can be recorded in a later handover.
            if (s_listUsedObjects.Count > 0)
            {
                List<int> listUsedObjectIDs = new List<int>(s_listUsedObjects.Count);
                foreach (var item in s_listUsedObjects)
                {
                    listUsedObjectIDs.Add(item.objectInstanceID);
                    item.scopeUsed = false;
                }
                s_listUsedObjects.Clear();

                var listOutObjectIDs = s_previousScope.Clear(listUsedObjectIDs);

                s_currentScope.AddLoadedObjects(listOutObjectIDs);
            }
            else
            {
                s_previousScope.Clear();
            }

            s_previousScope = null;
            // Asks Unity to unload assets no longer referenced, after the previous scope's objects
            // are released.
            Resources.UnloadUnusedAssets();
        }
    }


    public class MemoryManager : MonoBehaviour
    {

        void Start ()
        {
            
        }

        void Update ()
        {
            
        }


    }
}
