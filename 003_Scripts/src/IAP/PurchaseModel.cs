/*
 * Runs the in-app purchase flow between the store-side IIap, the server PurchaseDAO and an
 * optional IBufferingTransaction store. The usual order is LoadCatalog, then InitPurchase on the
 * server, PurchaseProduct in the store, ValidateTransaction, and ConsumeProduct to enroll;
 * InitPurchase and PurchaseProduct refuse products missing from Catalog. Each step sets an Is...
 * flag that blocks a second call until its callback clears it, then raises its event and calls the
 * caller's PurchaseCallback. Successful store purchases are saved to the buffer so
 * LoadAndFinishDeferredTransactions can revalidate them later. A validation temp failure is
 * retried once the extrapolator completes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using com.VelteRel.Debug;
using com.VelteRel.Extrapolator;
using com.VelteRel.IAP.Data;
using com.VelteRel.IAP.Web.GetCatalogue;
using NLog;

namespace com.VelteRel.IAP
{

	public class PurchaseModel : ModelBase
	{
		/// <summary>
		/// Retry timer for validation. It is built with TimeoutCallValidate and 0, advanced only by
		/// UpdateValueExtrapolator, and its OnCompleted re-sends a validation that hit a temp
		/// failure.
		/// </summary>
		private readonly Extrapolator.Extrapolator _timeExtrapolator;
		/// <summary>
		/// Keeps the retry handler so it can unsubscribe itself from OnCompleted before re-sending.
		/// </summary>
		private Action _onTimeExtrapolatorCompleted;
		private const int TimeoutCallValidate = 10;
		private Action _onProductListReceived;
		/// <summary>
		/// Static, so SuccessCompleted subscribers are shared by every PurchaseModel instance.
		/// </summary>
		private static Action<double, string, string> _successCompleted;
		private Action<bool, string, IIapTransaction> _enrolled;
		private Action<bool, string, IIapTransaction> _validated;
		private Action<bool, string, IIapTransaction> _initializedPurchase;
		private Action<bool, string, IIapTransaction> _aipPurchased;

		private readonly IIap _iap;
		private readonly IBufferingTransaction _bufferingTransaction;
		/// <summary>
		/// Same database instance the DAO fills through Read; validation adds to it and completion
		/// handlers remove from it.
		/// </summary>
		private readonly TransactionsDatabase _transactionsDatabase;
		/// <summary>
		/// Transaction from the last InitPurchase callback, used by ForciblyCancelPurchase.
		/// </summary>
		private IIapTransaction _currTransaction;

		private readonly string _platform = "a";

		private readonly Logger _logger = LogManager.GetLogger("PurchaseModel");

		/// <summary>
		/// The DAO must be a PurchaseDAO, since it is cast and given the platform; this keeps the
		/// strings sent to the server the same as those compared in ValidateTransactionCallback.
		/// </summary>
		public PurchaseModel([NotNull] IIap iap, IBufferingTransaction bufferingTransaction, [NotNull] DAOBase dao, string platform = "a") : base(dao)
		{
			_iap = iap;
			_bufferingTransaction = bufferingTransaction;

			Catalog = new List<IIapProduct>();

			_platform = platform;

			((PurchaseDAO)dao).Platform = platform;

			_transactionsDatabase = ((IPurchaseDAO) dao).TransactiosDatabase;

			_timeExtrapolator = new Extrapolator.Extrapolator(TimeoutCallValidate, 0);

		}

		public event Action OnProductListReceived
		{
			add { _onProductListReceived += value; }
			remove { _onProductListReceived -= value; }
		}

		public event Action<double, string, string> SuccessCompleted {
			add { _successCompleted += value; }
			remove { _successCompleted -= value; }
		}

		public event Action<bool, string, IIapTransaction> Enrolled {
			add { _enrolled += value; }
			remove { _enrolled -= value; }
		}

		public event Action<bool, string, IIapTransaction> Validated
		{
			add { _validated += value; }
			remove { _validated -= value; }
		}

		public event Action<bool, string, IIapTransaction> InitializedPurchase {
			add { _initializedPurchase += value; }
			remove { _initializedPurchase -= value; }
		}

		public event Action<bool, string, IIapTransaction> AipPurchased {
			add { _aipPurchased += value; }
			remove { _aipPurchased -= value; }
		}

		public List<IIapProduct> Catalog { get; private set; }

		public bool UseAutoRemoveFinishedTransaction { get; set; }

		/// <summary>
		/// Recovery chain: orders load from the server, then the buffer loads, then OnLoadCompleted
		/// validates what is in the database.
		/// </summary>
		public void LoadAndFinishDeferredTransactions() {

			((IPurchaseDAO) Dao).LoadOrders(OnLoadOrdersCompleted);

		}

		/// <summary>
		/// Failures are dropped silently, and with no buffering store nothing further happens.
		/// </summary>
		void OnLoadOrdersCompleted(bool ok, string error, List<IIapTransaction> transactions, PurchaseCallback callback) {

			if (ok) {
				if (_bufferingTransaction != null) {
					_bufferingTransaction.Load(transactions, OnLoadCompleted);
				}
			}

		}

		/// <summary>
		/// Walks the database by always taking entry 0. Each pass validates that entry, and if it
		/// is already Enrolled removes it from buffer and database so the next entry moves up. The
		/// loop stops when the database empties, or when entry 0 is the same object as on the
		/// previous pass, as happens when a non-enrolled entry stays in front.
		/// </summary>
		void OnLoadCompleted(List<IIapTransaction> transactions) {
			IIapTransaction old = null;

			if (transactions == null)
				return;

			do {
				if (old == _transactionsDatabase[0]) {

					break;

				}

				old = _transactionsDatabase[0];
				ValidateTransaction(old);

				if (old.State == PurchaseTransactionState.Enrolled) {
					_bufferingTransaction.Remove(old, OnRemoveTransactionCompleted);
					_transactionsDatabase.Remove(old);
				}
			} while (_transactionsDatabase.Count != 0);
		}

		/// <summary>
		/// Reads the DAO's database directly; product must not be null.
		/// </summary>
		public List<IIapTransaction> GetTransactionsByProduct(IIapProduct product)
		{
			return ((IPurchaseDAO)Dao).TransactiosDatabase.GetByProductID(product.ProductId);
		}

		public void LoadCatalog()
		{
			((IPurchaseDAO)Dao).LoadProductData(LoadIapCatalog);
		}

		/// <summary>
		/// Subscribes before requesting so the store's reply is not missed, and the handler
		/// unsubscribes itself. An empty catalogue skips the store and calls the handler with null,
		/// so Catalog keeps its previous list but listeners are still told. On failure no event is
		/// raised.
		/// </summary>
		private void LoadIapCatalog(bool ok, string error, List<Web.GetCatalogue.IAPItemData> catalogue, PurchaseCallback callback)
		{
			if (ok)
			{
				if (catalogue.Count > 0)
				{
					_iap.ProductListReceivedEvent += OnProductListReceivedHandler;
					_iap.RequestProductData(catalogue);
				}
				else
				{
					OnProductListReceivedHandler(null);
				}
			}
		}

		private bool HasCatalogTheProduct(string productId)
		{
			return Catalog.Any(c => c.ProductId == productId);
		}

		/// <summary>
		/// Инициализация покупка
		/// </summary>
		/// <param name="product"></param>
		/// <param name="callback"></param>
		public void InitPurchase(IIapProduct product, PurchaseCallback callback = null)
		{
			// A start already in flight, a null product, or one missing from Catalog all return
			// silently without calling the callback, so the catalog must be loaded first.
			if (IsInitPurchase)
				return;

			if (product == null)
				return;

			if (!HasCatalogTheProduct(product.ProductId))
				return;

			IsInitPurchase = true;

			((IPurchaseDAO)Dao).InitPurchase(product, InitPurchaseCallback, callback);
		}

		public void CancelPurchase(string reason, IIapTransaction transaction, PurchaseCallback callback = null)
		{
			if (transaction == null)
				return;

			((IPurchaseDAO)Dao).CancelPurchase(reason, transaction);
		}

		/// <summary>
		/// Принудительная отмена покупки.
		/// Необходима, когда пользователь слишком долго добавляет данные в кредитную карту и она не проходит защиту или приложение вылетает.
		/// </summary>
		public void ForciblyCancelPurchase(string reason)
		{
			// Does nothing unless an InitPurchase callback has stored a transaction.
			if (_currTransaction != null) 
				((IPurchaseDAO)Dao).CancelPurchase(reason, _currTransaction, null, (ok, error, transaction) => { _currTransaction = null; });
		}

		private void InitPurchaseCallback(bool ok, string error, IIapTransaction transaction, PurchaseCallback callback)
		{
			// Stored even when ok is false. The flag is cleared before notifying, so listeners may
			// start another purchase.
			_currTransaction = transaction;

			IsInitPurchase = false;

			if (_initializedPurchase != null)
			{
				_initializedPurchase(ok, error, transaction);
			}

			if (callback != null)
			{
				// A null error reaches the caller as "none" but goes unchanged to
				// InitializedPurchase.
				callback(ok, error ?? "none", transaction);
			}
		}

		/// <summary>
		/// Покупка продукта [Consumable]
		/// </summary>
		/// <param name="transaction"></param>
		/// <param name="callback"></param>
		public void PurchaseProduct(IIapTransaction transaction, PurchaseCallback callback = null)
		{
			if (IsAipPurchase)
				return;

			if (transaction == null)
				return;

			if (!HasCatalogTheProduct(transaction.ProductID))
				return;

			// Cleared in PurchaseProductCallback; the store hands the caller's callback back
			// there.
			IsAipPurchase = true;

			_iap.PurchaseConsumableProduct(transaction, PurchaseProductCallback, callback);
		}

		private void PurchaseProductCallback(bool ok, string error, IIapTransaction transaction, PurchaseCallback callback)
		{
			IsAipPurchase = false;

			// Отправка в маркетинг
			if (_aipPurchased != null) {
				_aipPurchased(ok, error, transaction);
			}

			if (callback != null)
			{
				callback(ok, error, transaction);
			}

			// Saved only on success and after listeners ran, so LoadAndFinishDeferredTransactions
			// can pick it up later.
			if (ok) {
				if (_bufferingTransaction != null) {
					_bufferingTransaction.Save(transaction);
				}
			}
		}

		/// <summary>
		/// Используеться для проверки залоганых транзакций
		/// </summary>
		/// <param name="transaction"></param>
		/// <param name="callback"></param>
		public void ValidateTransaction(IIapTransaction transaction, PurchaseCallback callback = null)
		{
			if (IsValidated) {
				return;
			}

			if (transaction == null)
				return;

			IsValidated = true;
			// Added before the request so the outcome branches below can remove it by ID.
			_transactionsDatabase.Add(transaction);

			((IPurchaseDAO)Dao).Validate(transaction, ValidateTransactionCallback, callback);
		}

		private void ValidateTransactionCallback(bool ok, string error, IIapTransaction transaction, PurchaseCallback callback)
		{
			if (ok)
			{
				IsValidated = false;

				if (_validated != null)
				{
					_validated(true, null, transaction);
				}

				if (callback != null)
				{
					callback(true, "none", transaction);
				}
			}
			else
			{
				// With _platform "a", the errors handled below are "order.a.tempFailure",
				// "a.invalid", "order.missing", "order.immutable" and
				// "order.a.transactionInvalid".
				_logger.Debug(error + " order." + _platform + ".tempFailure");
				if (error == ("order." + _platform + ".tempFailure")) {
					// IsValidated stays true during the wait, so other validations are refused
					// until the retry reports. The handler unsubscribes itself first, so each temp
					// failure triggers one retry.
					_onTimeExtrapolatorCompleted = () => {
						_timeExtrapolator.OnCompleted -= _onTimeExtrapolatorCompleted;
						((IPurchaseDAO)Dao).Validate(transaction, ValidateTransactionCallback, callback);
					};

					_timeExtrapolator.OnCompleted += _onTimeExtrapolatorCompleted;
					_timeExtrapolator.Reset();
					_timeExtrapolator.Start();
				}
				else if (error == (_platform + ".invalid")) {
					IsValidated = false;
					if (callback != null)
					{
						callback(false, error, transaction);
					}
				}
				else if (error == "order.missing") {
					IsValidated = false;
					_transactionsDatabase.Remove(transaction.ID);
					if (callback != null)
					{
						callback(false, error, transaction);
					}
				}
				else if (error == "order.immutable") {
					// The transaction is removed without calling the caller's callback.
					IsValidated = false;
					_transactionsDatabase.Remove(transaction.ID);
				}
				else if (error == ("order." + _platform + ".transactionInvalid")) {
					IsValidated = false;
					_transactionsDatabase.Remove(transaction.ID);
					if (callback != null)
					{
						callback(false, error, transaction);
					}
				}
			}
		}

		/// <summary>
		/// Покупка успешно зафиксирована
		/// </summary>
		/// <param name="transaction"></param>
		/// <param name="callback"></param>
		public void ConsumeProduct(IIapTransaction transaction, PurchaseCallback callback = null)
		{
			// Blocks a second enroll until EnrollCallback runs; unlike the purchase steps there is
			// no catalog check.
			if (IsEnrollPurchase)
				return;

			if (transaction == null)
				return;

			IsEnrollPurchase = true;

			((IPurchaseDAO)Dao).Enroll(transaction, EnrollCallback, callback);
		}

		private void EnrollCallback(bool ok, string error, IIapTransaction transaction, PurchaseCallback callback)
		{
			IsEnrollPurchase = false;

			if (_enrolled != null) {
				_enrolled(ok, error, transaction);
			}

			if (callback != null)
			{
				callback(ok, error ?? "none", transaction);
			}

			// On success, optionally sweeps Enrolled transactions, then raises SuccessCompleted
			// with the price as double, the currency and the ID; it is skipped when the product is
			// not in Catalog.
			if (ok) {
				if (UseAutoRemoveFinishedTransaction) {
					RemovedFinishedTransactions();
				}

				if (_successCompleted != null)
				{
					IIapProduct product = GetProduct(transaction.ProductID);
					if (product != null)
						_successCompleted(Convert.ToDouble(product.Price), product.CurrencyCode, product.ProductId);
				}
			}

		}

		/// <summary>
		/// Scans the database by index and removes Enrolled transactions from the buffer, when
		/// there is one, and from the database.
		/// </summary>
		public void RemovedFinishedTransactions() {
			for (int i = 0; i < _transactionsDatabase.Count; i++) {
				IIapTransaction transaction = _transactionsDatabase[i];

				if (transaction != null && transaction.State == PurchaseTransactionState.Enrolled) {
					if (_bufferingTransaction != null) {
						_bufferingTransaction.Remove(transaction, OnRemoveTransactionCompleted);
					}
					_transactionsDatabase.Remove(transaction);
				}
			}
		}

		/// <summary>
		/// Runs when the buffer reports a removal, and removes the transaction from the database
		/// again even if the caller already did.
		/// </summary>
		void OnRemoveTransactionCompleted(IIapTransaction transaction) {
			_transactionsDatabase.Remove(transaction);
		}

		/// <summary>
		/// Unsubscribes first, so each catalogue load handles one product list; a null list leaves
		/// Catalog unchanged.
		/// </summary>
		private void OnProductListReceivedHandler(List<IIapProduct> products)
		{
			_iap.ProductListReceivedEvent -= OnProductListReceivedHandler;

			DebugManager.Log("OnProductListReceivedHandler products.count = " + (products != null ? products.Count.ToString() : "null"));

			if (products != null)
				Catalog = products;

			if (_onProductListReceived != null)
			{
				_onProductListReceived();
			}
		}

		/// <summary>
		/// Returns null when the ID is not in Catalog.
		/// </summary>
		public IIapProduct GetProduct(string productId)
		{
			return  Catalog.FirstOrDefault(c => c.ProductId == productId);
		}

		/// <summary>
		/// Validation retries fire only if this is called, since the extrapolator advances nowhere
		/// else.
		/// </summary>
		public override void UpdateValueExtrapolator(float value)
		{
			_timeExtrapolator.Update(value);
		}

		public int NumberOfTransactions {
			get { return _transactionsDatabase.Count; }
		}

		/// <summary>
		/// Set by ValidateTransaction; cleared on success and on the invalid, missing, immutable
		/// and transactionInvalid errors.
		/// </summary>
		public bool IsValidated { get; private set; }

		public bool IsInitPurchase { get; private set; }

		public bool IsAipPurchase { get; private set; }

		public bool IsEnrollPurchase { get; private set; }
	}
}
