/*
 * Visibility states; nodes and visual items can also be opened.
 */
using UnityEngine;

public enum LinkState
{
	hided	= 0,
	visible	= 1
}

public enum NodeState
{
	hided	= 0,
	visible	= 1,
	opened	= 2
}

public enum VisualState
{
	hided	= 0,
	visible	= 1,
	opened	= 2
}
