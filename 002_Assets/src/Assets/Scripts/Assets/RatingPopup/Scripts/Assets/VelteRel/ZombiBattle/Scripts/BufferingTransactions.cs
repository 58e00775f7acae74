/*
 * Keeps purchase transactions in an in-memory list. Save appends without checking for duplicates.
 * Remove drops the first equal entry and calls the callback with the transaction even when nothing
 * was found. Load merges buffered transactions into the caller's list and hands that same list
 * back.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.IAP.Data;

/// <summary>
/// Хранит покупки, ещё не зачисленные сервером, пока их не подтвердят.
/// </summary>
public class BufferingTransactions : IBufferingTransaction
{
    private readonly List<IIapTransaction> _transactions = new List<IIapTransaction>();

    public int NumberOfTransactions
    {
        get { return _transactions.Count; }
    }

    public void Save(IIapTransaction transaction)
    {
        _transactions.Add(transaction);
    }

    public void Remove(IIapTransaction transaction, Action<IIapTransaction> callback)
    {
        _transactions.Remove(transaction);
        if (callback != null)
        {
            callback(transaction);
        }
    }

    public void Load(List<IIapTransaction> transactions, Action<List<IIapTransaction>> callback)
    {
        // FindAll runs before AddRange, so two equal buffered entries that are both missing from
        // the caller's list are both added; entries already in the list are skipped by equality.
        transactions.AddRange(_transactions.FindAll(t => !transactions.Contains(t)));
        if (callback != null)
        {
            callback(transactions);
        }
    }
}
