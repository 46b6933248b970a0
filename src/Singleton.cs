using UnityEngine;

public abstract class Singleton <T> : MonoBehaviour where T : MonoBehaviour
{
	protected Singleton() {}
	
	private static T _instance;
	public static T Instance
	{
		get
		{
			// Lookup order is a component already in the scene, then a GameObject named after the
			// type, else a new object. The component is added in both of the last two cases.
			if (_instance == null)
			{
				// Check instance avaialbe in the scene.
				_instance = (T) FindObjectOfType(typeof(T));
				if (_instance == null)
				{							
					// Search GameObject
					string goName = typeof(T).ToString();					
					GameObject go = GameObject.Find(goName);				
					if(go == null)
					{
						// GameObject not found, so create one 
						go = new GameObject();
						go.name = goName;
					}				
					
					_instance = go.AddComponent<T>();
				}
			}
			return _instance;
		}
	}
	
	public virtual void OnApplicationQuit()
	{
		_instance = null;
	}
	
	protected void SetParent(string parentGOName)
	{		
		// A null name leaves the parent unchanged.
		if (parentGOName != null)
		{
			// Search GameObject
			GameObject parentGO = GameObject.Find(parentGOName);			
			if(parentGO == null)
			{
				// GameObject not found, so create one 
				parentGO = new GameObject();
				parentGO.name = parentGOName;
			}
			
			transform.parent = parentGO.transform;
		}
	}
}
