// Stand-in for NGUI 3's UIDragObject: a component naming the transform a drag would move.
using UnityEngine;

public class UIDragObject : MonoBehaviour
{
	public Transform target;
}
