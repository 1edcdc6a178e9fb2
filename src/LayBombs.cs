/*
 * Holds only a public bombCount, with no behaviour of its own.
 */
using UnityEngine;

public class LayBombs : MonoBehaviour
{
	public int bombCount;
}
