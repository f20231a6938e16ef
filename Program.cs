// Plays Unity's part: builds the scene and clicks as a player would.
using Firebase.Database;
using PlayFab.ClientModels;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // Seeds the in-memory transactions node from the JSON file in args[0] before the scene is
        // built, so FireBaseManager's reads of that node see it.
        var transactions = FirebaseDatabase.DefaultInstance.GetReference("transactions");
        transactions.SetRawJsonValueAsync(File.ReadAllText(args[0]));
        // args[1] is the current player's PlayFab id and args[2] a comma-separated list of admin
        // ids.
        var admin = Scene(args[1], args[2].Split(','));
        var ads = admin.GetComponent<AdsController>();
        ads.HideBanner();
        ads.ShowBanner();
        Console.WriteLine("admin button: " + !admin.adminBtn.destroyed);
        // args[3] is the state to list, as an integer.
        admin.ChangeCurrentState(int.Parse(args[3]));
        Array.ForEach(Listed(admin), Console.WriteLine);
        // Only with six or more args: args[4] picks a listed row and args[5] the state set on its
        // dropdown, after which the rows and the raw JSON are printed again.
        if (args.Length > 5)
        {
            StateDropdown(admin, int.Parse(args[4])).value = int.Parse(args[5]);
            Array.ForEach(Listed(admin), Console.WriteLine);
            Console.WriteLine(transactions.GetValueAsync().Result.GetRawJsonValue());
        }
    }

    /// <summary>
    /// Both objects start inactive, so every component is added and wired (PlayFab user, admin ids,
    /// row template) before SetActive(true) runs their Awake methods; the ads object wakes after
    /// the scene.
    /// </summary>
    public static AdminManager Scene(string playFabId, params string[] adminIds)
    {
        var adsObject = new GameObject { activeSelf = false };
        adsObject.AddComponent<AdsManager>().adUnitId = "banner-unit";
        var scene = new GameObject { activeSelf = false };
        scene.AddComponent<AdsInitializer>().appId = "game-app";
        scene.AddComponent<AdsController>();
        scene.AddComponent<FireBaseManager>();
        scene.AddComponent<AccountConnectionManager>().playFabUser = new GetAccountInfoResult { AccountInfo = new() { PlayFabId = playFabId } };
        var admin = scene.AddComponent<AdminManager>();
        admin.adminIdsList.AddRange(adminIds);
        admin.adminBtn = Child(scene);
        // The list's first child is a placeholder and its second is the template, which is why
        // Rows skips two.
        var list = Child(scene);
        Child(list);
        var template = admin.transactionObject = Child(list);
        template.SetActive(false);
        // Each row gets four Text cells at children 0 to 3 and a fifth child whose own child holds
        // the state Dropdown.
        for (int i = 0; i < 4; i++)
            Child(template).AddComponent<Text>();
        Child(Child(template)).AddComponent<Dropdown>();
        scene.SetActive(true);
        adsObject.SetActive(true);
        return admin;
    }

    static GameObject Child(GameObject parent)
    {
        var child = new GameObject();
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    /// <summary>
    /// Rows are the list's children after the placeholder and template; flagged-destroyed ones are
    /// dropped, so indexes count surviving rows only.
    /// </summary>
    static Transform[] Rows(AdminManager admin) => admin.transactionObject.transform.parent.children.Skip(2).Where(row => !row.gameObject.destroyed).ToArray();

    /// <summary>
    /// Each row becomes its four cell texts joined by " | ", for example "p1 | card | 5 | pending".
    /// </summary>
    public static string[] Listed(AdminManager admin) => Rows(admin).Select(row => string.Join(" | ", Enumerable.Range(0, 4).Select(i => row.GetChild(i).GetComponent<Text>().text))).ToArray();

    public static Dropdown StateDropdown(AdminManager admin, int row) => Rows(admin)[row].GetChild(4).GetChild(0).GetComponent<Dropdown>();
}
