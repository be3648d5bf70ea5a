/*
 * Loading visual with no logic of its own beyond the base enable, reset and progress tracking.
 */
using UnityEngine;

public class StaticLoading : LoadingAnimation
{
 
}
