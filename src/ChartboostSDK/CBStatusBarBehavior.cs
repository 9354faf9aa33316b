/*
 * Three status bar handling modes, numbered zero through two in order.
 */
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBStatusBarBehavior
    {
        Ignore = 0,
		RespectButtons = 1,
		Respect = 2
	}
}
