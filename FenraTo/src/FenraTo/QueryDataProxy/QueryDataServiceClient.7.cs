/*
 * Declares twenty-three public events on the query data service client, each with explicit add and
 * remove accessors. Each event keeps its handler list in its own field, bcc through bcy in
 * declaration order, and touches no other field. Every accessor runs the same loop: read the
 * current list, build a new one with Delegate.Combine or Delegate.Remove, and publish it with
 * Interlocked.CompareExchange only if the field still holds the list that was read, retrying
 * otherwise. No state is shared between events, and add and remove may be called in any order or
 * at the same time from different threads.
 */
namespace FenraTo.QueryDataProxy
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ServiceModel;

    public partial class QueryDataServiceClient : ClientBase<QueryDataService>, QueryDataService
    {
        /// <summary>
        /// Subscribers attach with += and detach with -=. Both go through the accessors below,
        /// which keep this event's handler list in bcc and never take a lock.
        /// </summary>
        public event EventHandler<getShortDeliveryDosFileCompletedEventArgs> getShortDeliveryDosFileCompleted
        {
            add
            {
                // Holds the snapshot the new list is built from. It is also the expected value
                // passed to CompareExchange, so both uses must see the same reference.
                EventHandler<getShortDeliveryDosFileCompletedEventArgs> getShortDeliveryDosFileCompleted;
                // Initial read of bcc. Later iterations reuse the value CompareExchange returns
                // instead of reading the field again.
                EventHandler<getShortDeliveryDosFileCompletedEventArgs> getShortDeliveryDosFileCompleted2 = this.bcc;
                // Read, build, swap; repeated until the swap is seen to have landed.
                do
                {
                    getShortDeliveryDosFileCompleted = getShortDeliveryDosFileCompleted2;
                    // Delegate.Combine returns a new delegate and leaves the snapshot untouched.
                    // With no subscribers the snapshot is null, and Combine(null, value) returns
                    // value itself, so the first subscription needs no special branch.
                    EventHandler<getShortDeliveryDosFileCompletedEventArgs> getShortDeliveryDosFileCompleted3 = (EventHandler<getShortDeliveryDosFileCompletedEventArgs>)Delegate.Combine(getShortDeliveryDosFileCompleted, value);
                    // Atomically writes the new list into bcc only if bcc still holds the
                    // snapshot. In every case it returns what bcc held just before the call, which
                    // the loop test compares with the snapshot.
                    getShortDeliveryDosFileCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getShortDeliveryDosFileCompletedEventArgs>>(ref this.bcc, getShortDeliveryDosFileCompleted3, getShortDeliveryDosFileCompleted);
                }
                while (((object)getShortDeliveryDosFileCompleted2 != (object)getShortDeliveryDosFileCompleted));
            }
            // Mirrors add with the same read, build, compare-and-swap loop, but the new list comes
            // from Delegate.Remove.
            remove
            {
                EventHandler<getShortDeliveryDosFileCompletedEventArgs> getShortDeliveryDosFileCompleted;
                EventHandler<getShortDeliveryDosFileCompletedEventArgs> getShortDeliveryDosFileCompleted2 = this.bcc;
                do
                {
                    getShortDeliveryDosFileCompleted = getShortDeliveryDosFileCompleted2;
                    // Delegate.Remove also returns a new delegate rather than editing the existing
                    // list, so a failed swap leaves nothing to undo and the loop can simply retry.
                    EventHandler<getShortDeliveryDosFileCompletedEventArgs> getShortDeliveryDosFileCompleted3 = (EventHandler<getShortDeliveryDosFileCompletedEventArgs>)Delegate.Remove(getShortDeliveryDosFileCompleted, value);
                    getShortDeliveryDosFileCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getShortDeliveryDosFileCompletedEventArgs>>(ref this.bcc, getShortDeliveryDosFileCompleted3, getShortDeliveryDosFileCompleted);
                }
                while (((object)getShortDeliveryDosFileCompleted2 != (object)getShortDeliveryDosFileCompleted));
            }
        }

        /// <summary>
        /// Same pattern as above, with the handler list stored in bcd.
        /// </summary>
        public event EventHandler<GetShortageReportNameCompletedEventArgs> GetShortageReportNameCompleted
        {
            add
            {
                EventHandler<GetShortageReportNameCompletedEventArgs> getShortageReportNameCompleted;
                EventHandler<GetShortageReportNameCompletedEventArgs> getShortageReportNameCompleted2 = this.bcd;
                do
                {
                    getShortageReportNameCompleted = getShortageReportNameCompleted2;
                    EventHandler<GetShortageReportNameCompletedEventArgs> getShortageReportNameCompleted3 = (EventHandler<GetShortageReportNameCompletedEventArgs>)Delegate.Combine(getShortageReportNameCompleted, value);
                    // Worked race: thread A reads null from bcd and builds hA. Before A swaps,
                    // thread B stores hB. A's CompareExchange expects null, finds hB, returns hB
                    // and stores nothing. A loops with hB as its snapshot, builds [hB, hA] and
                    // succeeds, so neither subscription is lost.
                    getShortageReportNameCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<GetShortageReportNameCompletedEventArgs>>(ref this.bcd, getShortageReportNameCompleted3, getShortageReportNameCompleted);
                }
                while (((object)getShortageReportNameCompleted2 != (object)getShortageReportNameCompleted));
            }
            // Removal races resolve the same way. A removal that loses the swap rebuilds from the
            // newer list, so a handler added meanwhile by another thread survives.
            remove
            {
                EventHandler<GetShortageReportNameCompletedEventArgs> getShortageReportNameCompleted;
                EventHandler<GetShortageReportNameCompletedEventArgs> getShortageReportNameCompleted2 = this.bcd;
                do
                {
                    getShortageReportNameCompleted = getShortageReportNameCompleted2;
                    EventHandler<GetShortageReportNameCompletedEventArgs> getShortageReportNameCompleted3 = (EventHandler<GetShortageReportNameCompletedEventArgs>)Delegate.Remove(getShortageReportNameCompleted, value);
                    getShortageReportNameCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<GetShortageReportNameCompletedEventArgs>>(ref this.bcd, getShortageReportNameCompleted3, getShortageReportNameCompleted);
                }
                while (((object)getShortageReportNameCompleted2 != (object)getShortageReportNameCompleted));
            }
        }

        /// <summary>
        /// Handler list for this event lives in bce.
        /// </summary>
        public event EventHandler<getTransactionsCompletedEventArgs> getTransactionsCompleted
        {
            add
            {
                EventHandler<getTransactionsCompletedEventArgs> getTransactionsCompleted;
                EventHandler<getTransactionsCompletedEventArgs> getTransactionsCompleted2 = this.bce;
                do
                {
                    getTransactionsCompleted = getTransactionsCompleted2;
                    EventHandler<getTransactionsCompletedEventArgs> getTransactionsCompleted3 = (EventHandler<getTransactionsCompletedEventArgs>)Delegate.Combine(getTransactionsCompleted, value);
                    // The loop exit test compares references through object casts. Delegate's own
                    // == compares targets and methods, so a different list holding the same
                    // handlers would compare equal. That would end the loop even though this swap
                    // stored nothing, dropping the new handler.
                    getTransactionsCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getTransactionsCompletedEventArgs>>(ref this.bce, getTransactionsCompleted3, getTransactionsCompleted);
                }
                while (((object)getTransactionsCompleted2 != (object)getTransactionsCompleted));
            }
            remove
            {
                EventHandler<getTransactionsCompletedEventArgs> getTransactionsCompleted;
                EventHandler<getTransactionsCompletedEventArgs> getTransactionsCompleted2 = this.bce;
                do
                {
                    getTransactionsCompleted = getTransactionsCompleted2;
                    EventHandler<getTransactionsCompletedEventArgs> getTransactionsCompleted3 = (EventHandler<getTransactionsCompletedEventArgs>)Delegate.Remove(getTransactionsCompleted, value);
                    // Example for the reference test: another thread removes h and re-adds h
                    // between the read and the swap, so bce now holds a new [h] instance. Value
                    // equality would call it equal to the snapshot. Reference equality correctly
                    // forces another pass.
                    getTransactionsCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getTransactionsCompletedEventArgs>>(ref this.bce, getTransactionsCompleted3, getTransactionsCompleted);
                }
                while (((object)getTransactionsCompleted2 != (object)getTransactionsCompleted));
            }
        }

        /// <summary>
        /// Handler list for this event is kept in bcf.
        /// </summary>
        public event EventHandler<getTransactionDosFileCompletedEventArgs> getTransactionDosFileCompleted
        {
            add
            {
                EventHandler<getTransactionDosFileCompletedEventArgs> getTransactionDosFileCompleted;
                EventHandler<getTransactionDosFileCompletedEventArgs> getTransactionDosFileCompleted2 = this.bcf;
                do
                {
                    getTransactionDosFileCompleted = getTransactionDosFileCompleted2;
                    // Combine does not skip duplicates. Subscribing h twice yields [h, h], and h
                    // then runs twice each time the list is invoked.
                    EventHandler<getTransactionDosFileCompletedEventArgs> getTransactionDosFileCompleted3 = (EventHandler<getTransactionDosFileCompletedEventArgs>)Delegate.Combine(getTransactionDosFileCompleted, value);
                    getTransactionDosFileCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getTransactionDosFileCompletedEventArgs>>(ref this.bcf, getTransactionDosFileCompleted3, getTransactionDosFileCompleted);
                }
                while (((object)getTransactionDosFileCompleted2 != (object)getTransactionDosFileCompleted));
            }
            remove
            {
                EventHandler<getTransactionDosFileCompletedEventArgs> getTransactionDosFileCompleted;
                EventHandler<getTransactionDosFileCompletedEventArgs> getTransactionDosFileCompleted2 = this.bcf;
                do
                {
                    getTransactionDosFileCompleted = getTransactionDosFileCompleted2;
                    // Each -= removes one copy: Remove([h, h], h) gives [h]. A handler added twice
                    // therefore needs two removals before it stops running.
                    EventHandler<getTransactionDosFileCompletedEventArgs> getTransactionDosFileCompleted3 = (EventHandler<getTransactionDosFileCompletedEventArgs>)Delegate.Remove(getTransactionDosFileCompleted, value);
                    getTransactionDosFileCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getTransactionDosFileCompletedEventArgs>>(ref this.bcf, getTransactionDosFileCompleted3, getTransactionDosFileCompleted);
                }
                while (((object)getTransactionDosFileCompleted2 != (object)getTransactionDosFileCompleted));
            }
        }

        /// <summary>
        /// Handler list for this event is kept in bcg.
        /// </summary>
        public event EventHandler<GetTxnReportNameCompletedEventArgs> GetTxnReportNameCompleted
        {
            add
            {
                EventHandler<GetTxnReportNameCompletedEventArgs> getTxnReportNameCompleted;
                EventHandler<GetTxnReportNameCompletedEventArgs> getTxnReportNameCompleted2 = this.bcg;
                do
                {
                    getTxnReportNameCompleted = getTxnReportNameCompleted2;
                    // Appending puts the new handler at the end, so with [a] stored in bcg, adding
                    // b gives [a, b].
                    EventHandler<GetTxnReportNameCompletedEventArgs> getTxnReportNameCompleted3 = (EventHandler<GetTxnReportNameCompletedEventArgs>)Delegate.Combine(getTxnReportNameCompleted, value);
                    getTxnReportNameCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<GetTxnReportNameCompletedEventArgs>>(ref this.bcg, getTxnReportNameCompleted3, getTxnReportNameCompleted);
                }
                while (((object)getTxnReportNameCompleted2 != (object)getTxnReportNameCompleted));
            }
            remove
            {
                EventHandler<GetTxnReportNameCompletedEventArgs> getTxnReportNameCompleted;
                EventHandler<GetTxnReportNameCompletedEventArgs> getTxnReportNameCompleted2 = this.bcg;
                do
                {
                    getTxnReportNameCompleted = getTxnReportNameCompleted2;
                    // When a handler appears more than once, Remove drops the last occurrence.
                    // Remove([a, b, a], a) yields [a, b], keeping the earlier copy in first
                    // position.
                    EventHandler<GetTxnReportNameCompletedEventArgs> getTxnReportNameCompleted3 = (EventHandler<GetTxnReportNameCompletedEventArgs>)Delegate.Remove(getTxnReportNameCompleted, value);
                    getTxnReportNameCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<GetTxnReportNameCompletedEventArgs>>(ref this.bcg, getTxnReportNameCompleted3, getTxnReportNameCompleted);
                }
                while (((object)getTxnReportNameCompleted2 != (object)getTxnReportNameCompleted));
            }
        }

        /// <summary>
        /// bch holds this event's handlers.
        /// </summary>
        public event EventHandler<getClientListCompletedEventArgs> getClientListCompleted
        {
            add
            {
                EventHandler<getClientListCompletedEventArgs> getClientListCompleted;
                EventHandler<getClientListCompletedEventArgs> getClientListCompleted2 = this.bch;
                do
                {
                    getClientListCompleted = getClientListCompleted2;
                    // Combine with a null snapshot is the normal first-subscription path here too;
                    // an empty list is simply a null bch.
                    EventHandler<getClientListCompletedEventArgs> getClientListCompleted3 = (EventHandler<getClientListCompletedEventArgs>)Delegate.Combine(getClientListCompleted, value);
                    getClientListCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getClientListCompletedEventArgs>>(ref this.bch, getClientListCompleted3, getClientListCompleted);
                }
                while (((object)getClientListCompleted2 != (object)getClientListCompleted));
            }
            remove
            {
                EventHandler<getClientListCompletedEventArgs> getClientListCompleted;
                EventHandler<getClientListCompletedEventArgs> getClientListCompleted2 = this.bch;
                do
                {
                    getClientListCompleted = getClientListCompleted2;
                    // Removing a handler that is not subscribed returns the source list unchanged.
                    // CompareExchange then writes the same reference back, and the loop ends after
                    // one pass with no effect.
                    EventHandler<getClientListCompletedEventArgs> getClientListCompleted3 = (EventHandler<getClientListCompletedEventArgs>)Delegate.Remove(getClientListCompleted, value);
                    getClientListCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getClientListCompletedEventArgs>>(ref this.bch, getClientListCompleted3, getClientListCompleted);
                }
                while (((object)getClientListCompleted2 != (object)getClientListCompleted));
            }
        }

        /// <summary>
        /// Handler list for this event is kept in bci.
        /// </summary>
        public event EventHandler<getClientDtlsCompletedEventArgs> getClientDtlsCompleted
        {
            add
            {
                EventHandler<getClientDtlsCompletedEventArgs> getClientDtlsCompleted;
                EventHandler<getClientDtlsCompletedEventArgs> getClientDtlsCompleted2 = this.bci;
                do
                {
                    getClientDtlsCompleted = getClientDtlsCompleted2;
                    EventHandler<getClientDtlsCompletedEventArgs> getClientDtlsCompleted3 = (EventHandler<getClientDtlsCompletedEventArgs>)Delegate.Combine(getClientDtlsCompleted, value);
                    getClientDtlsCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getClientDtlsCompletedEventArgs>>(ref this.bci, getClientDtlsCompleted3, getClientDtlsCompleted);
                }
                while (((object)getClientDtlsCompleted2 != (object)getClientDtlsCompleted));
            }
            remove
            {
                EventHandler<getClientDtlsCompletedEventArgs> getClientDtlsCompleted;
                EventHandler<getClientDtlsCompletedEventArgs> getClientDtlsCompleted2 = this.bci;
                do
                {
                    // Starting from a null bci, Delegate.Remove(null, h) returns null.
                    // Unsubscribing with nothing attached stores null again and the loop ends at
                    // once.
                    getClientDtlsCompleted = getClientDtlsCompleted2;
                    // Removing the only handler leaves no list at all. Remove(h, h) returns null,
                    // so bci goes back to null, the same state as before any subscription.
                    EventHandler<getClientDtlsCompletedEventArgs> getClientDtlsCompleted3 = (EventHandler<getClientDtlsCompletedEventArgs>)Delegate.Remove(getClientDtlsCompleted, value);
                    getClientDtlsCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getClientDtlsCompletedEventArgs>>(ref this.bci, getClientDtlsCompleted3, getClientDtlsCompleted);
                }
                while (((object)getClientDtlsCompleted2 != (object)getClientDtlsCompleted));
            }
        }

        /// <summary>
        /// Handler list for this event is kept in bcj.
        /// </summary>
        public event EventHandler<getNotionalProfitLossCompletedEventArgs> getNotionalProfitLossCompleted
        {
            add
            {
                EventHandler<getNotionalProfitLossCompletedEventArgs> getNotionalProfitLossCompleted;
                EventHandler<getNotionalProfitLossCompletedEventArgs> getNotionalProfitLossCompleted2 = this.bcj;
                do
                {
                    getNotionalProfitLossCompleted = getNotionalProfitLossCompleted2;
                    // A null value adds nothing. Combine(list, null) returns list itself, so the
                    // swap writes back the reference it already holds.
                    EventHandler<getNotionalProfitLossCompletedEventArgs> getNotionalProfitLossCompleted3 = (EventHandler<getNotionalProfitLossCompletedEventArgs>)Delegate.Combine(getNotionalProfitLossCompleted, value);
                    getNotionalProfitLossCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getNotionalProfitLossCompletedEventArgs>>(ref this.bcj, getNotionalProfitLossCompleted3, getNotionalProfitLossCompleted);
                }
                while (((object)getNotionalProfitLossCompleted2 != (object)getNotionalProfitLossCompleted));
            }
            remove
            {
                EventHandler<getNotionalProfitLossCompletedEventArgs> getNotionalProfitLossCompleted;
                EventHandler<getNotionalProfitLossCompletedEventArgs> getNotionalProfitLossCompleted2 = this.bcj;
                do
                {
                    getNotionalProfitLossCompleted = getNotionalProfitLossCompleted2;
                    EventHandler<getNotionalProfitLossCompletedEventArgs> getNotionalProfitLossCompleted3 = (EventHandler<getNotionalProfitLossCompletedEventArgs>)Delegate.Remove(getNotionalProfitLossCompleted, value);
                    getNotionalProfitLossCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getNotionalProfitLossCompletedEventArgs>>(ref this.bcj, getNotionalProfitLossCompleted3, getNotionalProfitLossCompleted);
                }
                while (((object)getNotionalProfitLossCompleted2 != (object)getNotionalProfitLossCompleted));
            }
        }

        /// <summary>
        /// Handler list for this event is kept in bck.
        /// </summary>
        public event EventHandler<getNotionalProfitLossDosFileCompletedEventArgs> getNotionalProfitLossDosFileCompleted
        {
            add
            {
                EventHandler<getNotionalProfitLossDosFileCompletedEventArgs> getNotionalProfitLossDosFileCompleted;
                EventHandler<getNotionalProfitLossDosFileCompletedEventArgs> getNotionalProfitLossDosFileCompleted2 = this.bck;
                do
                {
                    getNotionalProfitLossDosFileCompleted = getNotionalProfitLossDosFileCompleted2;
                    // Adding a multicast value appends all of its handlers in their order:
                    // Combine([a], [b, c]) gives [a, b, c].
                    EventHandler<getNotionalProfitLossDosFileCompletedEventArgs> getNotionalProfitLossDosFileCompleted3 = (EventHandler<getNotionalProfitLossDosFileCompletedEventArgs>)Delegate.Combine(getNotionalProfitLossDosFileCompleted, value);
                    getNotionalProfitLossDosFileCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getNotionalProfitLossDosFileCompletedEventArgs>>(ref this.bck, getNotionalProfitLossDosFileCompleted3, getNotionalProfitLossDosFileCompleted);
                }
                while (((object)getNotionalProfitLossDosFileCompleted2 != (object)getNotionalProfitLossDosFileCompleted));
            }
            remove
            {
                EventHandler<getNotionalProfitLossDosFileCompletedEventArgs> getNotionalProfitLossDosFileCompleted;
                EventHandler<getNotionalProfitLossDosFileCompletedEventArgs> getNotionalProfitLossDosFileCompleted2 = this.bck;
                do
                {
                    getNotionalProfitLossDosFileCompleted = getNotionalProfitLossDosFileCompleted2;
                    // value may itself be multicast. Remove then looks for its whole invocation
                    // list as one contiguous run: Remove([a, b, c], [b, c]) gives [a], but
                    // Remove([a, b, c], [a, c]) finds no such run and leaves the list unchanged.
                    EventHandler<getNotionalProfitLossDosFileCompletedEventArgs> getNotionalProfitLossDosFileCompleted3 = (EventHandler<getNotionalProfitLossDosFileCompletedEventArgs>)Delegate.Remove(getNotionalProfitLossDosFileCompleted, value);
                    getNotionalProfitLossDosFileCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getNotionalProfitLossDosFileCompletedEventArgs>>(ref this.bck, getNotionalProfitLossDosFileCompleted3, getNotionalProfitLossDosFileCompleted);
                }
                while (((object)getNotionalProfitLossDosFileCompleted2 != (object)getNotionalProfitLossDosFileCompleted));
            }
        }

        /// <summary>
        /// Handler list for this event is kept in bcl.
        /// </summary>
        public event EventHandler<GetNotionalAllClientDtlsCompletedEventArgs> GetNotionalAllClientDtlsCompleted
        {
            add
            {
                EventHandler<GetNotionalAllClientDtlsCompletedEventArgs> getNotionalAllClientDtlsCompleted;
                EventHandler<GetNotionalAllClientDtlsCompletedEventArgs> getNotionalAllClientDtlsCompleted2 = this.bcl;
                do
                {
                    getNotionalAllClientDtlsCompleted = getNotionalAllClientDtlsCompleted2;
                    // Because Combine appends, a list invoked from bcl calls handlers in
                    // subscription order. A retry keeps this, since the new handler is still
                    // appended after whatever the newer snapshot holds.
                    EventHandler<GetNotionalAllClientDtlsCompletedEventArgs> getNotionalAllClientDtlsCompleted3 = (EventHandler<GetNotionalAllClientDtlsCompletedEventArgs>)Delegate.Combine(getNotionalAllClientDtlsCompleted, value);
                    getNotionalAllClientDtlsCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<GetNotionalAllClientDtlsCompletedEventArgs>>(ref this.bcl, getNotionalAllClientDtlsCompleted3, getNotionalAllClientDtlsCompleted);
                }
                while (((object)getNotionalAllClientDtlsCompleted2 != (object)getNotionalAllClientDtlsCompleted));
            }
            remove
            {
                EventHandler<GetNotionalAllClientDtlsCompletedEventArgs> getNotionalAllClientDtlsCompleted;
                EventHandler<GetNotionalAllClientDtlsCompletedEventArgs> getNotionalAllClientDtlsCompleted2 = this.bcl;
                do
                {
                    getNotionalAllClientDtlsCompleted = getNotionalAllClientDtlsCompleted2;
                    EventHandler<GetNotionalAllClientDtlsCompletedEventArgs> getNotionalAllClientDtlsCompleted3 = (EventHandler<GetNotionalAllClientDtlsCompletedEventArgs>)Delegate.Remove(getNotionalAllClientDtlsCompleted, value);
                    getNotionalAllClientDtlsCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<GetNotionalAllClientDtlsCompletedEventArgs>>(ref this.bcl, getNotionalAllClientDtlsCompleted3, getNotionalAllClientDtlsCompleted);
                }
                while (((object)getNotionalAllClientDtlsCompleted2 != (object)getNotionalAllClientDtlsCompleted));
            }
        }

        /// <summary>
        /// Handler list for this event is kept in bcm.
        /// </summary>
        public event EventHandler<GetSubBrokStatementAllClientsCompletedEventArgs> GetSubBrokStatementAllClientsCompleted
        {
            add
            {
                EventHandler<GetSubBrokStatementAllClientsCompletedEventArgs> getSubBrokStatementAllClientsCompleted;
                EventHandler<GetSubBrokStatementAllClientsCompletedEventArgs> getSubBrokStatementAllClientsCompleted2 = this.bcm;
                do
                {
                    getSubBrokStatementAllClientsCompleted = getSubBrokStatementAllClientsCompleted2;
                    // Delegates are immutable, so any code that copied bcm before this swap keeps
                    // invoking the old list. The new handler is seen only through reads made after
                    // the swap.
                    EventHandler<GetSubBrokStatementAllClientsCompletedEventArgs> getSubBrokStatementAllClientsCompleted3 = (EventHandler<GetSubBrokStatementAllClientsCompletedEventArgs>)Delegate.Combine(getSubBrokStatementAllClientsCompleted, value);
                    getSubBrokStatementAllClientsCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<GetSubBrokStatementAllClientsCompletedEventArgs>>(ref this.bcm, getSubBrokStatementAllClientsCompleted3, getSubBrokStatementAllClientsCompleted);
                }
                while (((object)getSubBrokStatementAllClientsCompleted2 != (object)getSubBrokStatementAllClientsCompleted));
            }
            remove
            {
                EventHandler<GetSubBrokStatementAllClientsCompletedEventArgs> getSubBrokStatementAllClientsCompleted;
                EventHandler<GetSubBrokStatementAllClientsCompletedEventArgs> getSubBrokStatementAllClientsCompleted2 = this.bcm;
                do
                {
                    getSubBrokStatementAllClientsCompleted = getSubBrokStatementAllClientsCompleted2;
                    // Likewise, a handler removed here may still run once from a list that another
                    // thread copied earlier.
                    EventHandler<GetSubBrokStatementAllClientsCompletedEventArgs> getSubBrokStatementAllClientsCompleted3 = (EventHandler<GetSubBrokStatementAllClientsCompletedEventArgs>)Delegate.Remove(getSubBrokStatementAllClientsCompleted, value);
                    getSubBrokStatementAllClientsCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<GetSubBrokStatementAllClientsCompletedEventArgs>>(ref this.bcm, getSubBrokStatementAllClientsCompleted3, getSubBrokStatementAllClientsCompleted);
                }
                while (((object)getSubBrokStatementAllClientsCompleted2 != (object)getSubBrokStatementAllClientsCompleted));
            }
        }

        /// <summary>
        /// Handler list for this event is kept in bcn.
        /// </summary>
        public event EventHandler<SendEmailCompletedEventArgs> SendEmailCompleted
        {
            add
            {
                EventHandler<SendEmailCompletedEventArgs> sendEmailCompleted;
                EventHandler<SendEmailCompletedEventArgs> sendEmailCompleted2 = this.bcn;
                // A do loop fits because the first attempt must always run. It repeats only when
                // CompareExchange reports that bcn changed, and each such failure means some other
                // add or remove on this event succeeded.
                do
                {
                    sendEmailCompleted = sendEmailCompleted2;
                    EventHandler<SendEmailCompletedEventArgs> sendEmailCompleted3 = (EventHandler<SendEmailCompletedEventArgs>)Delegate.Combine(sendEmailCompleted, value);
                    sendEmailCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<SendEmailCompletedEventArgs>>(ref this.bcn, sendEmailCompleted3, sendEmailCompleted);
                }
                while (((object)sendEmailCompleted2 != (object)sendEmailCompleted));
            }
            remove
            {
                EventHandler<SendEmailCompletedEventArgs> sendEmailCompleted;
                EventHandler<SendEmailCompletedEventArgs> sendEmailCompleted2 = this.bcn;
                // There is no retry limit. Under steady contention a call can loop several times,
                // but it never blocks.
                do
                {
                    sendEmailCompleted = sendEmailCompleted2;
                    EventHandler<SendEmailCompletedEventArgs> sendEmailCompleted3 = (EventHandler<SendEmailCompletedEventArgs>)Delegate.Remove(sendEmailCompleted, value);
                    sendEmailCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<SendEmailCompletedEventArgs>>(ref this.bcn, sendEmailCompleted3, sendEmailCompleted);
                }
                while (((object)sendEmailCompleted2 != (object)sendEmailCompleted));
            }
        }

        /// <summary>
        /// Handler list for this event is kept in bco.
        /// </summary>
        public event EventHandler<GetNotionalReportNameCompletedEventArgs> GetNotionalReportNameCompleted
        {
            add
            {
                EventHandler<GetNotionalReportNameCompletedEventArgs> getNotionalReportNameCompleted;
                EventHandler<GetNotionalReportNameCompletedEventArgs> getNotionalReportNameCompleted2 = this.bco;
                do
                {
                    getNotionalReportNameCompleted = getNotionalReportNameCompleted2;
                    // Delegate.Combine is declared to return Delegate, hence the cast. Both inputs
                    // are EventHandler<GetNotionalReportNameCompletedEventArgs> or null, so the
                    // result has that same type and the cast succeeds.
                    EventHandler<GetNotionalReportNameCompletedEventArgs> getNotionalReportNameCompleted3 = (EventHandler<GetNotionalReportNameCompletedEventArgs>)Delegate.Combine(getNotionalReportNameCompleted, value);
                    getNotionalReportNameCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<GetNotionalReportNameCompletedEventArgs>>(ref this.bco, getNotionalReportNameCompleted3, getNotionalReportNameCompleted);
                }
                while (((object)getNotionalReportNameCompleted2 != (object)getNotionalReportNameCompleted));
            }
            remove
            {
                EventHandler<GetNotionalReportNameCompletedEventArgs> getNotionalReportNameCompleted;
                EventHandler<GetNotionalReportNameCompletedEventArgs> getNotionalReportNameCompleted2 = this.bco;
                do
                {
                    getNotionalReportNameCompleted = getNotionalReportNameCompleted2;
                    // The cast after Delegate.Remove is needed for the same reason. A null result
                    // casts to null without error.
                    EventHandler<GetNotionalReportNameCompletedEventArgs> getNotionalReportNameCompleted3 = (EventHandler<GetNotionalReportNameCompletedEventArgs>)Delegate.Remove(getNotionalReportNameCompleted, value);
                    getNotionalReportNameCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<GetNotionalReportNameCompletedEventArgs>>(ref this.bco, getNotionalReportNameCompleted3, getNotionalReportNameCompleted);
                }
                while (((object)getNotionalReportNameCompleted2 != (object)getNotionalReportNameCompleted));
            }
        }

        /// <summary>
        /// Handler list for this event is kept in bcp.
        /// </summary>
        public event EventHandler<BillSummaryCompletedEventArgs> BillSummaryCompleted
        {
            add
            {
                EventHandler<BillSummaryCompletedEventArgs> billSummaryCompleted;
                EventHandler<BillSummaryCompletedEventArgs> billSummaryCompleted2 = this.bcp;
                do
                {
                    billSummaryCompleted = billSummaryCompleted2;
                    EventHandler<BillSummaryCompletedEventArgs> billSummaryCompleted3 = (EventHandler<BillSummaryCompletedEventArgs>)Delegate.Combine(billSummaryCompleted, value);
                    // The value returned by CompareExchange goes into the variable the next
                    // iteration copies as its snapshot. A failed attempt therefore retries against
                    // the exact list that beat it, with no second read of bcp.
                    billSummaryCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<BillSummaryCompletedEventArgs>>(ref this.bcp, billSummaryCompleted3, billSummaryCompleted);
                }
                while (((object)billSummaryCompleted2 != (object)billSummaryCompleted));
            }
            remove
            {
                EventHandler<BillSummaryCompletedEventArgs> billSummaryCompleted;
                EventHandler<BillSummaryCompletedEventArgs> billSummaryCompleted2 = this.bcp;
                do
                {
                    billSummaryCompleted = billSummaryCompleted2;
                    EventHandler<BillSummaryCompletedEventArgs> billSummaryCompleted3 = (EventHandler<BillSummaryCompletedEventArgs>)Delegate.Remove(billSummaryCompleted, value);
                    // Trace: the snapshot is [a], then another thread makes bcp [a, b]. Removing a
                    // here builds null and the swap fails, returning [a, b]. The retry builds [b]
                    // and stores it.
                    billSummaryCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<BillSummaryCompletedEventArgs>>(ref this.bcp, billSummaryCompleted3, billSummaryCompleted);
                }
                while (((object)billSummaryCompleted2 != (object)billSummaryCompleted));
            }
        }

        /// <summary>
        /// Handler list for this event is kept in bcq.
        /// </summary>
        public event EventHandler<DosBillSumFileCreationCompletedEventArgs> DosBillSumFileCreationCompleted
        {
            add
            {
                // Declared without a value. The loop body assigns it before its first use, and the
                // do loop runs at least once, so it is always set before the loop test reads it.
                EventHandler<DosBillSumFileCreationCompletedEventArgs> dosBillSumFileCreationCompleted;
                EventHandler<DosBillSumFileCreationCompletedEventArgs> dosBillSumFileCreationCompleted2 = this.bcq;
                do
                {
                    dosBillSumFileCreationCompleted = dosBillSumFileCreationCompleted2;
                    EventHandler<DosBillSumFileCreationCompletedEventArgs> dosBillSumFileCreationCompleted3 = (EventHandler<DosBillSumFileCreationCompletedEventArgs>)Delegate.Combine(dosBillSumFileCreationCompleted, value);
                    dosBillSumFileCreationCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<DosBillSumFileCreationCompletedEventArgs>>(ref this.bcq, dosBillSumFileCreationCompleted3, dosBillSumFileCreationCompleted);
                }
                while (((object)dosBillSumFileCreationCompleted2 != (object)dosBillSumFileCreationCompleted));
            }
            remove
            {
                EventHandler<DosBillSumFileCreationCompletedEventArgs> dosBillSumFileCreationCompleted;
                // Reading bcq once outside the loop means an uncontended removal costs one read,
                // one Remove and one CompareExchange.
                EventHandler<DosBillSumFileCreationCompletedEventArgs> dosBillSumFileCreationCompleted2 = this.bcq;
                do
                {
                    dosBillSumFileCreationCompleted = dosBillSumFileCreationCompleted2;
                    EventHandler<DosBillSumFileCreationCompletedEventArgs> dosBillSumFileCreationCompleted3 = (EventHandler<DosBillSumFileCreationCompletedEventArgs>)Delegate.Remove(dosBillSumFileCreationCompleted, value);
                    dosBillSumFileCreationCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<DosBillSumFileCreationCompletedEventArgs>>(ref this.bcq, dosBillSumFileCreationCompleted3, dosBillSumFileCreationCompleted);
                }
                while (((object)dosBillSumFileCreationCompleted2 != (object)dosBillSumFileCreationCompleted));
            }
        }

        /// <summary>
        /// Handler list for this event is kept in bcr. The accessors touch no other field, so
        /// contention on this event never slows subscriptions to another.
        /// </summary>
        public event EventHandler<getBrokergeDetailsCompletedEventArgs> getBrokergeDetailsCompleted
        {
            add
            {
                EventHandler<getBrokergeDetailsCompletedEventArgs> getBrokergeDetailsCompleted;
                EventHandler<getBrokergeDetailsCompletedEventArgs> getBrokergeDetailsCompleted2 = this.bcr;
                do
                {
                    getBrokergeDetailsCompleted = getBrokergeDetailsCompleted2;
                    EventHandler<getBrokergeDetailsCompletedEventArgs> getBrokergeDetailsCompleted3 = (EventHandler<getBrokergeDetailsCompletedEventArgs>)Delegate.Combine(getBrokergeDetailsCompleted, value);
                    getBrokergeDetailsCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getBrokergeDetailsCompletedEventArgs>>(ref this.bcr, getBrokergeDetailsCompleted3, getBrokergeDetailsCompleted);
                }
                while (((object)getBrokergeDetailsCompleted2 != (object)getBrokergeDetailsCompleted));
            }
            remove
            {
                EventHandler<getBrokergeDetailsCompletedEventArgs> getBrokergeDetailsCompleted;
                EventHandler<getBrokergeDetailsCompletedEventArgs> getBrokergeDetailsCompleted2 = this.bcr;
                do
                {
                    getBrokergeDetailsCompleted = getBrokergeDetailsCompleted2;
                    // A method group subscription such as += OnDone and a later -= OnDone create
                    // two separate delegate instances. Remove matches by target and method, so the
                    // second instance still removes the first.
                    EventHandler<getBrokergeDetailsCompletedEventArgs> getBrokergeDetailsCompleted3 = (EventHandler<getBrokergeDetailsCompletedEventArgs>)Delegate.Remove(getBrokergeDetailsCompleted, value);
                    getBrokergeDetailsCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getBrokergeDetailsCompletedEventArgs>>(ref this.bcr, getBrokergeDetailsCompleted3, getBrokergeDetailsCompleted);
                }
                while (((object)getBrokergeDetailsCompleted2 != (object)getBrokergeDetailsCompleted));
            }
        }

        /// <summary>
        /// Handler list for this event is kept in bcs.
        /// </summary>
        public event EventHandler<getBrokerageCompletedEventArgs> getBrokerageCompleted
        {
            add
            {
                EventHandler<getBrokerageCompletedEventArgs> getBrokerageCompleted;
                EventHandler<getBrokerageCompletedEventArgs> getBrokerageCompleted2 = this.bcs;
                do
                {
                    getBrokerageCompleted = getBrokerageCompleted2;
                    // Only EventHandler<getBrokerageCompletedEventArgs> values reach this
                    // accessor, so bcs never mixes delegate types, which Combine would reject with
                    // an ArgumentException.
                    EventHandler<getBrokerageCompletedEventArgs> getBrokerageCompleted3 = (EventHandler<getBrokerageCompletedEventArgs>)Delegate.Combine(getBrokerageCompleted, value);
                    getBrokerageCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getBrokerageCompletedEventArgs>>(ref this.bcs, getBrokerageCompleted3, getBrokerageCompleted);
                }
                while (((object)getBrokerageCompleted2 != (object)getBrokerageCompleted));
            }
            remove
            {
                EventHandler<getBrokerageCompletedEventArgs> getBrokerageCompleted;
                EventHandler<getBrokerageCompletedEventArgs> getBrokerageCompleted2 = this.bcs;
                do
                {
                    getBrokerageCompleted = getBrokerageCompleted2;
                    EventHandler<getBrokerageCompletedEventArgs> getBrokerageCompleted3 = (EventHandler<getBrokerageCompletedEventArgs>)Delegate.Remove(getBrokerageCompleted, value);
                    getBrokerageCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getBrokerageCompletedEventArgs>>(ref this.bcs, getBrokerageCompleted3, getBrokerageCompleted);
                }
                while (((object)getBrokerageCompleted2 != (object)getBrokerageCompleted));
            }
        }

        /// <summary>
        /// Handler list for this event is kept in bct.
        /// </summary>
        public event EventHandler<getDosFileCompletedEventArgs> getDosFileCompleted
        {
            add
            {
                EventHandler<getDosFileCompletedEventArgs> getDosFileCompleted;
                EventHandler<getDosFileCompletedEventArgs> getDosFileCompleted2 = this.bct;
                do
                {
                    getDosFileCompleted = getDosFileCompleted2;
                    // A handler bound to an instance method keeps that instance reachable for as
                    // long as it stays in bct. Subscribers dropped without -= therefore live as
                    // long as this client does.
                    EventHandler<getDosFileCompletedEventArgs> getDosFileCompleted3 = (EventHandler<getDosFileCompletedEventArgs>)Delegate.Combine(getDosFileCompleted, value);
                    getDosFileCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getDosFileCompletedEventArgs>>(ref this.bct, getDosFileCompleted3, getDosFileCompleted);
                }
                while (((object)getDosFileCompleted2 != (object)getDosFileCompleted));
            }
            remove
            {
                EventHandler<getDosFileCompletedEventArgs> getDosFileCompleted;
                EventHandler<getDosFileCompletedEventArgs> getDosFileCompleted2 = this.bct;
                do
                {
                    getDosFileCompleted = getDosFileCompleted2;
                    EventHandler<getDosFileCompletedEventArgs> getDosFileCompleted3 = (EventHandler<getDosFileCompletedEventArgs>)Delegate.Remove(getDosFileCompleted, value);
                    getDosFileCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getDosFileCompletedEventArgs>>(ref this.bct, getDosFileCompleted3, getDosFileCompleted);
                }
                while (((object)getDosFileCompleted2 != (object)getDosFileCompleted));
            }
        }

        /// <summary>
        /// Handler list for this event is kept in bcu.
        /// </summary>
        public event EventHandler<getCompanylisttableCompletedEventArgs> getCompanylisttableCompleted
        {
            add
            {
                EventHandler<getCompanylisttableCompletedEventArgs> getCompanylisttableCompleted;
                EventHandler<getCompanylisttableCompletedEventArgs> getCompanylisttableCompleted2 = this.bcu;
                do
                {
                    getCompanylisttableCompleted = getCompanylisttableCompleted2;
                    EventHandler<getCompanylisttableCompletedEventArgs> getCompanylisttableCompleted3 = (EventHandler<getCompanylisttableCompletedEventArgs>)Delegate.Combine(getCompanylisttableCompleted, value);
                    getCompanylisttableCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getCompanylisttableCompletedEventArgs>>(ref this.bcu, getCompanylisttableCompleted3, getCompanylisttableCompleted);
                }
                while (((object)getCompanylisttableCompleted2 != (object)getCompanylisttableCompleted));
            }
            remove
            {
                EventHandler<getCompanylisttableCompletedEventArgs> getCompanylisttableCompleted;
                EventHandler<getCompanylisttableCompletedEventArgs> getCompanylisttableCompleted2 = this.bcu;
                do
                {
                    getCompanylisttableCompleted = getCompanylisttableCompleted2;
                    // Unsubscribing null does nothing: Remove(list, null) returns list unchanged
                    // and the loop exits after one pass.
                    EventHandler<getCompanylisttableCompletedEventArgs> getCompanylisttableCompleted3 = (EventHandler<getCompanylisttableCompletedEventArgs>)Delegate.Remove(getCompanylisttableCompleted, value);
                    getCompanylisttableCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getCompanylisttableCompletedEventArgs>>(ref this.bcu, getCompanylisttableCompleted3, getCompanylisttableCompleted);
                }
                while (((object)getCompanylisttableCompleted2 != (object)getCompanylisttableCompleted));
            }
        }

        /// <summary>
        /// Handler list for this event is kept in bcv.
        /// </summary>
        public event EventHandler<getClientlisttableCompletedEventArgs> getClientlisttableCompleted
        {
            add
            {
                EventHandler<getClientlisttableCompletedEventArgs> getClientlisttableCompleted;
                EventHandler<getClientlisttableCompletedEventArgs> getClientlisttableCompleted2 = this.bcv;
                do
                {
                    getClientlisttableCompleted = getClientlisttableCompleted2;
                    EventHandler<getClientlisttableCompletedEventArgs> getClientlisttableCompleted3 = (EventHandler<getClientlisttableCompletedEventArgs>)Delegate.Combine(getClientlisttableCompleted, value);
                    getClientlisttableCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getClientlisttableCompletedEventArgs>>(ref this.bcv, getClientlisttableCompleted3, getClientlisttableCompleted);
                }
                while (((object)getClientlisttableCompleted2 != (object)getClientlisttableCompleted));
            }
            remove
            {
                EventHandler<getClientlisttableCompletedEventArgs> getClientlisttableCompleted;
                EventHandler<getClientlisttableCompletedEventArgs> getClientlisttableCompleted2 = this.bcv;
                do
                {
                    getClientlisttableCompleted = getClientlisttableCompleted2;
                    // Removal depends on delegate equality. An anonymous function written again at
                    // the -= site is a different method, so it matches nothing and the original
                    // handler stays. Keep the delegate in a variable to remove it later.
                    EventHandler<getClientlisttableCompletedEventArgs> getClientlisttableCompleted3 = (EventHandler<getClientlisttableCompletedEventArgs>)Delegate.Remove(getClientlisttableCompleted, value);
                    getClientlisttableCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getClientlisttableCompletedEventArgs>>(ref this.bcv, getClientlisttableCompleted3, getClientlisttableCompleted);
                }
                while (((object)getClientlisttableCompleted2 != (object)getClientlisttableCompleted));
            }
        }

        /// <summary>
        /// Handler list for this event is kept in bcw.
        /// </summary>
        public event EventHandler<getCashSegmentCumulCompletedEventArgs> getCashSegmentCumulCompleted
        {
            add
            {
                EventHandler<getCashSegmentCumulCompletedEventArgs> getCashSegmentCumulCompleted;
                // This is a plain field read and may return an outdated list. That costs only
                // extra iterations, because CompareExchange compares against the current bcw and
                // the loop continues from the value it returns.
                EventHandler<getCashSegmentCumulCompletedEventArgs> getCashSegmentCumulCompleted2 = this.bcw;
                do
                {
                    getCashSegmentCumulCompleted = getCashSegmentCumulCompleted2;
                    EventHandler<getCashSegmentCumulCompletedEventArgs> getCashSegmentCumulCompleted3 = (EventHandler<getCashSegmentCumulCompletedEventArgs>)Delegate.Combine(getCashSegmentCumulCompleted, value);
                    getCashSegmentCumulCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getCashSegmentCumulCompletedEventArgs>>(ref this.bcw, getCashSegmentCumulCompleted3, getCashSegmentCumulCompleted);
                }
                while (((object)getCashSegmentCumulCompleted2 != (object)getCashSegmentCumulCompleted));
            }
            remove
            {
                EventHandler<getCashSegmentCumulCompletedEventArgs> getCashSegmentCumulCompleted;
                EventHandler<getCashSegmentCumulCompletedEventArgs> getCashSegmentCumulCompleted2 = this.bcw;
                do
                {
                    getCashSegmentCumulCompleted = getCashSegmentCumulCompleted2;
                    EventHandler<getCashSegmentCumulCompletedEventArgs> getCashSegmentCumulCompleted3 = (EventHandler<getCashSegmentCumulCompletedEventArgs>)Delegate.Remove(getCashSegmentCumulCompleted, value);
                    getCashSegmentCumulCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getCashSegmentCumulCompletedEventArgs>>(ref this.bcw, getCashSegmentCumulCompleted3, getCashSegmentCumulCompleted);
                }
                while (((object)getCashSegmentCumulCompleted2 != (object)getCashSegmentCumulCompleted));
            }
        }

        /// <summary>
        /// Handler list for this event is kept in bcx.
        /// </summary>
        public event EventHandler<getCashSegmentDetailsCompletedEventArgs> getCashSegmentDetailsCompleted
        {
            add
            {
                EventHandler<getCashSegmentDetailsCompletedEventArgs> getCashSegmentDetailsCompleted;
                EventHandler<getCashSegmentDetailsCompletedEventArgs> getCashSegmentDetailsCompleted2 = this.bcx;
                do
                {
                    getCashSegmentDetailsCompleted = getCashSegmentDetailsCompleted2;
                    EventHandler<getCashSegmentDetailsCompletedEventArgs> getCashSegmentDetailsCompleted3 = (EventHandler<getCashSegmentDetailsCompletedEventArgs>)Delegate.Combine(getCashSegmentDetailsCompleted, value);
                    getCashSegmentDetailsCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getCashSegmentDetailsCompletedEventArgs>>(ref this.bcx, getCashSegmentDetailsCompleted3, getCashSegmentDetailsCompleted);
                }
                while (((object)getCashSegmentDetailsCompleted2 != (object)getCashSegmentDetailsCompleted));
            }
            remove
            {
                EventHandler<getCashSegmentDetailsCompletedEventArgs> getCashSegmentDetailsCompleted;
                EventHandler<getCashSegmentDetailsCompletedEventArgs> getCashSegmentDetailsCompleted2 = this.bcx;
                do
                {
                    getCashSegmentDetailsCompleted = getCashSegmentDetailsCompleted2;
                    EventHandler<getCashSegmentDetailsCompletedEventArgs> getCashSegmentDetailsCompleted3 = (EventHandler<getCashSegmentDetailsCompletedEventArgs>)Delegate.Remove(getCashSegmentDetailsCompleted, value);
                    // These accessors take no lock, so a thread inside them never waits on one,
                    // whatever locks the caller or other code already holds.
                    getCashSegmentDetailsCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getCashSegmentDetailsCompletedEventArgs>>(ref this.bcx, getCashSegmentDetailsCompleted3, getCashSegmentDetailsCompleted);
                }
                while (((object)getCashSegmentDetailsCompleted2 != (object)getCashSegmentDetailsCompleted));
            }
        }

        /// <summary>
        /// Handler list for this event is kept in bcy, the last field in the sequence.
        /// </summary>
        public event EventHandler<getCashPlustTransactionCompletedEventArgs> getCashPlustTransactionCompleted
        {
            add
            {
                EventHandler<getCashPlustTransactionCompletedEventArgs> getCashPlustTransactionCompleted;
                EventHandler<getCashPlustTransactionCompletedEventArgs> getCashPlustTransactionCompleted2 = this.bcy;
                do
                {
                    getCashPlustTransactionCompleted = getCashPlustTransactionCompleted2;
                    // The accessors only maintain bcy. No handler runs during add or remove, so
                    // subscribing or unsubscribing never triggers a callback.
                    EventHandler<getCashPlustTransactionCompletedEventArgs> getCashPlustTransactionCompleted3 = (EventHandler<getCashPlustTransactionCompletedEventArgs>)Delegate.Combine(getCashPlustTransactionCompleted, value);
                    getCashPlustTransactionCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getCashPlustTransactionCompletedEventArgs>>(ref this.bcy, getCashPlustTransactionCompleted3, getCashPlustTransactionCompleted);
                }
                while (((object)getCashPlustTransactionCompleted2 != (object)getCashPlustTransactionCompleted));
            }
            remove
            {
                EventHandler<getCashPlustTransactionCompletedEventArgs> getCashPlustTransactionCompleted;
                EventHandler<getCashPlustTransactionCompletedEventArgs> getCashPlustTransactionCompleted2 = this.bcy;
                do
                {
                    getCashPlustTransactionCompleted = getCashPlustTransactionCompleted2;
                    // After a successful swap, bcy holds the snapshot minus the last run of
                    // value's handlers, or the snapshot itself when value was absent.
                    EventHandler<getCashPlustTransactionCompletedEventArgs> getCashPlustTransactionCompleted3 = (EventHandler<getCashPlustTransactionCompletedEventArgs>)Delegate.Remove(getCashPlustTransactionCompleted, value);
                    getCashPlustTransactionCompleted2 = System.Threading.Interlocked.CompareExchange<EventHandler<getCashPlustTransactionCompletedEventArgs>>(ref this.bcy, getCashPlustTransactionCompleted3, getCashPlustTransactionCompleted);
                }
                while (((object)getCashPlustTransactionCompleted2 != (object)getCashPlustTransactionCompleted));
            }
        }
    }
}
