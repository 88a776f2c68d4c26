/*
 * Unity component whose Start and Update hooks are empty, so attaching it has no effect.
 */
using GameLogic;
using BrivaNex.Net;
using BrivaNex.Utility;
using UnityEngine;

public class LobbyInit : MonoBehaviour
{
    // Use this for initialization
    protected void Start ()
    {

    }

    // Update is called once per frame
    protected void Update ()
    {
    }
}
