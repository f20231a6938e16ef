/*
 * Reads and writes the transactions node of the default Firebase database, reached through a
 * static instance that is set on Awake. Results come back through callbacks after each await,
 * keyed first by user id and then by transaction id.
 */
using System;
using System.Collections.Generic;
using Firebase.Database;
using Newtonsoft.Json;
using UnityEngine;

public class FireBaseManager : MonoBehaviour
{
    public static FireBaseManager Instance;
    DatabaseReference transactions => FirebaseDatabase.DefaultInstance.GetReference("transactions");

    void Awake()
    {
        Instance = this;
    }

    public async void GetTransactions(FirebaseTransaction.State state, Action<Dictionary<string, Dictionary<string, FirebaseTransaction>>> onTransactions)
    {
        var snapshot = await transactions.GetValueAsync();
        // An empty node gives null JSON, which is read here as no users.
        onTransactions(JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, FirebaseTransaction>>>(snapshot.GetRawJsonValue() ?? "{}"));
    }

    public async void UpdateTransaction(string userId, string transactionId, string paymentState, Action onUpdated)
    {
        // Only paymentState is written, so the transaction's other fields stay as they were.
        await transactions.Child(userId).Child(transactionId).Child("paymentState").SetValueAsync(paymentState);
        onUpdated();
    }
}
