/*
 * Exposes the player's PlayFab account result through a static instance that is set on Awake.
 */
using PlayFab.ClientModels;
using UnityEngine;

public class AccountConnectionManager : MonoBehaviour
{
    public static AccountConnectionManager Instance;
    public GetAccountInfoResult playFabUser;

    void Awake()
    {
        Instance = this;
    }
}
