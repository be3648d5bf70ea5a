/*
 * Contract for starting a scene load by name or build index, returning its AsyncOperation.
 */
using UnityEngine;

public interface ISceneLoader
{
    AsyncOperation LoadSceneAsync(string name, LoadMode loadMode);
    AsyncOperation LoadSceneAsync(int index, LoadMode loadMode);
}
