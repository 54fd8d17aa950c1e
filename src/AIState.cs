/*
 * Serializable enum with two movement directions: going right or going left.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
[Serializable]
public enum AIState
{
    GoingRight,
    GoingLeft
}
