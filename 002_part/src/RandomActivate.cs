[System.Serializable]
public class RandomActivate : UnityEngine.MonoBehaviour {
    public int randomRange;
    public new void Start() {
        gameObject.SetActiveRecursively(false); //빈 게임 오브젝트에 넣어도 camera,lights,등 sub 오브젝트 상관없이 꺼지게함.
        int a = MyF.randomInt(0, randomRange);
        // Only a roll of zero reactivates the object and all its children; otherwise everything
        // stays off.
        if (a == 0) gameObject.SetActiveRecursively(true);
    }
    public new void Update() {
    }
    public new void Main() {
    }
}
