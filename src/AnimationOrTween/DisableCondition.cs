/*
 * Serializable disable choices: after reverse -1, never 0, after forward 1.
 */
using System;

namespace AnimationOrTween
{
[Serializable]
public enum DisableCondition
{
	DisableAfterReverse = -1,
	DoNotDisable = 0,
	DisableAfterForward = 1,
}
}
