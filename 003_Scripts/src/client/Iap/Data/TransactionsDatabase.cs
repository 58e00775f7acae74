/*
 * Keeps an in-memory list of purchase transactions keyed by their ID, plus a separately held
 * current transaction. Add refuses null and IDs already present, so a lookup by an ID added
 * through Add finds at most one entry. Get, Has and GetByProductID search the list linearly, and
 * the indexer and both Remove overloads work on the same list.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace com.VelteRel.IAP.Data
{
    public class TransactionsDatabase : IData
    {
        private List<IIapTransaction> _transactions;
        private IIapTransaction _currentTransaction;

        public TransactionsDatabase()
        {
            _transactions = new List<IIapTransaction>();
        }

        /// <summary>
        /// The current transaction does not have to be in the list; the setter assigns only when
        /// the reference differs and has no other effect.
        /// </summary>
        public IIapTransaction CurrentTransaction
        {
            get { return _currentTransaction; }
            set
            {
                if (_currentTransaction != value)
                {
                    _currentTransaction = value;
                }
            }
        }

        public bool Has(string transactionID)
        {
            return _transactions.Find(c => c.ID == transactionID) != null;
        }

        public IIapTransaction Get(string transactionID)
        {
            return _transactions.Find(c => c.ID == transactionID);
        }

        public List<IIapTransaction> GetByProductID(string productID)
        {
            return _transactions.FindAll(c => c.ProductID == productID);
        }

        /// <summary>
        /// Returns null instead of throwing for an index outside 0..Count-1; for example, index 3
        /// on a two-entry list gives null.
        /// </summary>
        public IIapTransaction this[int index]
        {
            get
            {
                return index >= 0 && index < _transactions.Count ? _transactions[index] : null;
            }
        }

        public int Count
        {
            get
            {
                return _transactions.Count;
            }
        }

        /// <summary>
        /// A null transaction or one whose ID is already stored is silently ignored.
        /// </summary>
        public void Add(IIapTransaction data)
        {
            if (data != null && !Has(data.ID))
            {
                _transactions.Add(data);
            }
        }

        /// <summary>
        /// Each pass finds and removes the first entry with that ID until none is left; an unknown
        /// ID removes nothing.
        /// </summary>
        public void Remove(string transactionID)
        {
            while (Has(transactionID))
            {
                _transactions.Remove(Get(transactionID));
            }
        }

        public void Remove(IIapTransaction transaction)
        {
            if (_transactions.Contains(transaction))
            {
                _transactions.Remove(transaction);
            }
        }
    }
}
