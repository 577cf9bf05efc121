using UnityEngine;

// The page selector of the level select.
public class SelectType1 : MonoBehaviour {
}
