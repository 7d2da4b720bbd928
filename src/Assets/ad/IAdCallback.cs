/*
 * Declares three callbacks, each taking a position and a message string.
 */
using UnityEngine;

public interface IAdCallback
{
    void OnAdSuccess(string position,string msg);

    void OnAdFailed(string position,string msg);

    void OnReward(string position,string msg);
}
