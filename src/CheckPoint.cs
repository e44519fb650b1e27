/*
 * An empty MonoBehaviour: adding it gives an object no behaviour.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {
}
