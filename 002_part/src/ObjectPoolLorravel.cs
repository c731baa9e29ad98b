using UnityEngine;

[System.Serializable]
public class Pool{
	public GameObject theGameObject;
	public UnityScript.Lang.Array poolContainerArray = new UnityScript.Lang.Array();
	public int count;
}

[System.Serializable]
public class ObjectPoolLorravel : MonoBehaviour {

	[System.NonSerialized]
	public static ObjectPoolLorravel instance=null;
	private GameObject objectPoolContainer;
	
	
	
	public Pool[] pool;
	
	public void Start () {
		
		// Pooled copies are parented under the object tagged ObjectPoolingLorravel, so that object
		// must exist in the scene.
		objectPoolContainer = GameObject.FindWithTag("ObjectPoolingLorravel"); //find the pooling container
		
		//add the components
		for(int x=0;x<pool.Length;x++){
			for(int i=0;i<pool[x].count;i++){
				GameObject gameObject;
				// Each Pool gets count inactive copies of its prefab at the origin, keeping the
				// prefab's rotation.
				gameObject = (GameObject)Instantiate(pool[x].theGameObject,Vector3.zero,pool[x].theGameObject.transform.rotation);			
				gameObject.transform.parent=objectPoolContainer.transform;
				gameObject.SetActiveRecursively(false);
				
				print("kalabaw123"+pool[x].poolContainerArray);
				//this will store my component
				pool[x].poolContainerArray.push(gameObject);
			}
		}
		
	}
	
	public void genObject(Vector3 v3){
		
	}
	
	public void removeObject(GameObject obj){
		
	}
	
	public void Update () {
		
	}
	
	public void Main () {
		instance = (ObjectPoolLorravel)FindObjectOfType(typeof(ObjectPoolLorravel));
	}
}
