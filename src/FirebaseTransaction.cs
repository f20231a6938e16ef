/*
 * Models one stored transaction as JSON fields, with four payment states whose enum names are the
 * strings stored in paymentState.
 */
using System;

[Serializable]
public class FirebaseTransaction
{
    public enum State { pending, approved, canceled, executed }

    public string userName;
    public string paymentId;
    public string paymentType;
    public float price;
    public string paymentState;

    public static string StateToString(State state)
    {
        return state.ToString();
    }
}
