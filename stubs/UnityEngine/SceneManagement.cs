// Stand-in for UnityEngine.SceneManagement (SceneManager, Scene) and UnityEngine.AsyncOperation: scenes are built by
// the builders EngineHost.RegisterScene registered, loaded at the end of the frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal bool m_IsDone;
		internal float m_Progress;
		internal int m_Frames;

		public bool isDone { get { return m_IsDone; } }
		public float progress { get { return m_Progress; } }
		public bool allowSceneActivation { get; set; } = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		readonly Engine.SceneData m_Data;

		internal Scene(Engine.SceneData data) { m_Data = data; }

		public string name { get { return m_Data != null ? m_Data.name : null; } }
		public int buildIndex { get { return m_Data != null ? m_Data.buildIndex : -1; } }
		public bool isLoaded { get { return m_Data != null && m_Data.isLoaded; } }
		public bool IsValid() { return m_Data != null; }
		public GameObject[] GetRootGameObjects() { return m_Data != null ? Engine.Roots(m_Data).ToArray() : new GameObject[0]; }

		public static bool operator ==(Scene a, Scene b) { return a.m_Data == b.m_Data; }
		public static bool operator !=(Scene a, Scene b) { return a.m_Data != b.m_Data; }
		public override bool Equals(object other) { return other is Scene s && s.m_Data == m_Data; }
		public override int GetHashCode() { return m_Data != null ? m_Data.handle : 0; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene(Engine.s_ActiveScene); }

		public static void LoadScene(string sceneName) { Engine.RequestLoad(Engine.FindScene(sceneName), null, sceneName); }
		public static void LoadScene(int sceneBuildIndex) { Engine.RequestLoad(Engine.FindScene(sceneBuildIndex), null, sceneBuildIndex.ToString()); }

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			AsyncOperation op = new AsyncOperation();
			return Engine.RequestLoad(Engine.FindScene(sceneName), op, sceneName) ? op : null;
		}
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			AsyncOperation op = new AsyncOperation();
			return Engine.RequestLoad(Engine.FindScene(sceneBuildIndex), op, sceneBuildIndex.ToString()) ? op : null;
		}
	}
}
