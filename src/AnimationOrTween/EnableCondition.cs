/*
 * Serializable enable choice: DoNothing is 0 and EnableThenPlay is 1.
 */
using System;

namespace AnimationOrTween
{
[Serializable]
public enum EnableCondition
{
	DoNothing = 0,
	EnableThenPlay = 1,
}
}
