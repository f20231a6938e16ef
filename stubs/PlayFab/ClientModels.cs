// Stand-in for PlayFab's client models.
namespace PlayFab.ClientModels;

public class GetAccountInfoResult
{
    public UserAccountInfo AccountInfo;
}

public class UserAccountInfo
{
    public string PlayFabId;
}
