/*
 * Contract for showing an ad; the given callback receives a string.
 */
using System;

public interface IAdHandler
{
    void Show(Action<string> onAdCompleted);
}
