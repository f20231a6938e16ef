/*
 * Shows an admin-only list of payment transactions and lets an admin change their state. Awake
 * checks whether the signed-in PlayFab account is in adminIdsList and removes the admin button if
 * not; that flag then gates every fetch. ChangeCurrentState sets the state filter and fetches. The
 * callback rebuilds one row per matching transaction from a template, and each row's dropdown
 * writes a new state back and then removes the row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Firebase.Database;
public class AdminManager : MonoBehaviour
{
    /// <summary>
    /// PlayFab IDs that get admin access, set in the Inspector; matching uses exact, case-sensitive
    /// string equality.
    /// </summary>
    public List<string> adminIdsList = new List<string>();
    public GameObject transactionObject;
    /// <summary>
    /// The state filter used both for fetching and for building rows; it holds the enum's zero
    /// value until ChangeCurrentState runs.
    /// </summary>
    private FirebaseTransaction.State currentState;
    public GameObject adminBtn;
    bool isAdmin = false;
    /// <summary>
    /// Fetches do nothing unless isAdmin is set here, and AccountConnectionManager must already
    /// hold the signed-in user when this object wakes.
    /// </summary>
    public void Awake()
    {
        foreach (string adminId in adminIdsList)
        {
            if(adminId == AccountConnectionManager.Instance.playFabUser.AccountInfo.PlayFabId)
            {
                isAdmin = true;
                break;
            }
        }
        if (!isAdmin)
        {
            Destroy(adminBtn);

        }
    }
    /// <summary>
    /// Takes 0 to 3 from UI hooks; any other number, such as 7, falls back to pending. A fetch
    /// follows right away.
    /// </summary>
    public void ChangeCurrentState(int state)
    {
        switch (state)
        {
            case 0:
                currentState = FirebaseTransaction.State.pending;
                break;
            case 1:
                currentState = FirebaseTransaction.State.approved;
                break;
            case 2:
                currentState = FirebaseTransaction.State.canceled;
                break;
            case 3:
                currentState = FirebaseTransaction.State.executed;
                break;
            default:
                currentState = FirebaseTransaction.State.pending;
                break;
        }
        GetTransaction();
    }

    public void GetTransaction()
    {
        if (isAdmin)
        {
            FireBaseManager.Instance.GetTransactions(currentState, OnTransactionArrive);
        }
    }
    private void OnTransactionArrive(Dictionary<string, Dictionary<string, FirebaseTransaction>> transactions)
    {
        // Clears rows from the previous fetch but keeps the parent's first two children, so the
        // template row must be one of them. Destroy is deferred to the end of the frame, so
        // childCount does not shrink during the loop.
        for(int i= 2;i<transactionObject.transform.parent.childCount; i++)
        {
            Destroy(transactionObject.transform.parent.GetChild(i).gameObject);
        }

        foreach (var key in transactions.Keys)
        {
            foreach (var innerKey in transactions[key].Keys)
            {
                // Results are filtered again here by comparing each record's stored state text
                // with the current filter.
                if (FirebaseTransaction.StateToString(currentState) != transactions[key][innerKey].paymentState)
                    continue;
                Debug.Log("nice : " + transactions[key][innerKey].userName);
                var transactionClone = Instantiate(transactionObject);
                transactionClone.transform.SetParent(transactionObject.transform.parent, false);
                var emailText = transactionClone.transform.GetChild(0).GetComponent<Text>();
                var paymentTypeText = transactionClone.transform.GetChild(1).GetComponent<Text>();
                var priceText = transactionClone.transform.GetChild(2).GetComponent<Text>();
                var stateText = transactionClone.transform.GetChild(3).GetComponent<Text>();
                var stateDropDown = transactionClone.transform.GetChild(4).GetChild(0).GetComponent<Dropdown>();
                emailText.text = transactions[key][innerKey].paymentId;
                paymentTypeText.text = transactions[key][innerKey].paymentType;
                priceText.text = transactions[key][innerKey].price.ToString();
                stateText.text = transactions[key][innerKey].paymentState;
                List<string> stateDropDownEntries = new List<string>();
                stateDropDownEntries.Add(FirebaseTransaction.StateToString(FirebaseTransaction.State.pending));
                stateDropDownEntries.Add(FirebaseTransaction.StateToString(FirebaseTransaction.State.approved));
                stateDropDownEntries.Add(FirebaseTransaction.StateToString(FirebaseTransaction.State.canceled));
                stateDropDownEntries.Add(FirebaseTransaction.StateToString(FirebaseTransaction.State.executed));
                stateDropDown.AddOptions(stateDropDownEntries);
                // This relies on the enum's numeric values matching the order of the entries
                // above. The value is set before the listener is added, so filling in the row does
                // not write anything back.
                stateDropDown.value = (int)currentState;
                stateDropDown.onValueChanged.AddListener(delegate (int pos)
                {
                    // An index outside 0 to 3 leaves the state as pending.
                    FirebaseTransaction.State newState =  FirebaseTransaction.State.pending;
                    switch (pos)
                    {
                        case 0:
                            newState = FirebaseTransaction.State.pending;
                            break;
                        case 1:
                            newState = FirebaseTransaction.State.approved;
                            break;
                        case 2:
                            newState = FirebaseTransaction.State.canceled;
                            break;
                        case 3:
                            newState = FirebaseTransaction.State.executed;
                            break;
                        default:
                            break;
                    }
                    // Each iteration captures its own key and innerKey, so each dropdown updates
                    // its own record. The row is removed once the update reports back, because it
                    // no longer matches the filter.
                    FireBaseManager.Instance.UpdateTransaction(key, innerKey, FirebaseTransaction.StateToString(newState), () => { Destroy(transactionClone); });
                });
                transactionClone.SetActive(true);
            }
        }

        
    }
}
