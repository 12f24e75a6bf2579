/*
 * Gives a service client a set of public events, each backed by its own delegate field, so callers
 * can attach and detach handlers typed to one event-args class per event. Every add and remove
 * accessor follows the same lock-free pattern. It reads the field, builds a new invocation list
 * with Delegate.Combine or Delegate.Remove, and publishes it with Interlocked.CompareExchange. It
 * retries until no other thread has changed the field in between. Delegates are immutable, so each
 * attempt builds a fresh list, and a lost race leaves nothing half-changed. No accessor touches
 * another event's field, so subscriptions to different events never contend.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
namespace FenraTo.MainReportProxy {
    public partial class MainReportServiceClient : System.ServiceModel.ClientBase<MainReportService>, MainReportService {
        
        /// <summary>
        /// Subscribers of getAccountsCompleted are held as one multicast delegate in azy. Add and
        /// remove replace that delegate wholesale instead of editing it, and that is what lets them
        /// work without a lock.
        /// </summary>
        public event System.EventHandler<getAccountsCompletedEventArgs> getAccountsCompleted {
            add {
                System.EventHandler<getAccountsCompletedEventArgs> eventHandler;
                // One read before the loop is enough. Later passes take their snapshot from the
                // value CompareExchange returns, so the field is not read again on a retry.
                eventHandler = this.azy;
                System.EventHandler<getAccountsCompletedEventArgs> eventHandler2;
                // Retry trace: the snapshot is A, then another thread stores A+C before this
                // exchange runs. The exchange returns A+C, which differs from A, so the next pass
                // combines A+C with B and stores A+C+B, keeping both subscriptions.
                do {
                    eventHandler2 = eventHandler;
                    // Combine builds a new list of the snapshot followed by value. On a null
                    // snapshot it returns value itself, so the first subscriber takes the same
                    // path as later ones.
                    System.EventHandler<getAccountsCompletedEventArgs> eventHandler3 = ((System.EventHandler<getAccountsCompletedEventArgs>)(System.Delegate.Combine(eventHandler2, value)));
                    // Writes eventHandler3 only if azy still equals the snapshot. In every case it
                    // returns what azy held just before the call, and the loop condition tests
                    // that value.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.azy, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
            // Unsubscribing uses the same snapshot, build, exchange and retry steps as add, with
            // Delegate.Remove building the new list instead of Combine.
            remove {
                System.EventHandler<getAccountsCompletedEventArgs> eventHandler;
                eventHandler = this.azy;
                System.EventHandler<getAccountsCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    // Remove drops only the last occurrence of value. With A+B+A stored, removing
                    // A leaves A+B, so the earlier copy of A stays subscribed.
                    System.EventHandler<getAccountsCompletedEventArgs> eventHandler3 = ((System.EventHandler<getAccountsCompletedEventArgs>)(System.Delegate.Remove(eventHandler2, value)));
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.azy, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
        }
        
        /// <summary>
        /// getAccountsAccCriteriaCompleted keeps its own list in azz. A race on this event never
        /// forces a retry in the accounts event above, and the reverse also holds.
        /// </summary>
        public event System.EventHandler<getAccountsAccCriteriaCompletedEventArgs> getAccountsAccCriteriaCompleted {
            add {
                System.EventHandler<getAccountsAccCriteriaCompletedEventArgs> eventHandler;
                eventHandler = this.azz;
                System.EventHandler<getAccountsAccCriteriaCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    // Nothing filters duplicates here. Adding the same handler twice stores it
                    // twice, so it runs twice per invocation and needs two removals to clear.
                    System.EventHandler<getAccountsAccCriteriaCompletedEventArgs> eventHandler3 = ((System.EventHandler<getAccountsAccCriteriaCompletedEventArgs>)(System.Delegate.Combine(eventHandler2, value)));
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.azz, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
            remove {
                System.EventHandler<getAccountsAccCriteriaCompletedEventArgs> eventHandler;
                eventHandler = this.azz;
                System.EventHandler<getAccountsAccCriteriaCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    // Removing the only remaining handler makes Remove return null. The exchange
                    // stores that null, which puts azz back to its empty state.
                    System.EventHandler<getAccountsAccCriteriaCompletedEventArgs> eventHandler3 = ((System.EventHandler<getAccountsAccCriteriaCompletedEventArgs>)(System.Delegate.Remove(eventHandler2, value)));
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.azz, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
        }
        
        /// <summary>
        /// getFinanceGridCompleted handlers are kept in baa. Delegates are immutable, so anyone
        /// reading baa sees either the whole old list or the whole new one, never a partly built
        /// list.
        /// </summary>
        public event System.EventHandler<getFinanceGridCompletedEventArgs> getFinanceGridCompleted {
            add {
                System.EventHandler<getFinanceGridCompletedEventArgs> eventHandler;
                eventHandler = this.baa;
                System.EventHandler<getFinanceGridCompletedEventArgs> eventHandler2;
                // A failed pass needs no undo step. Combine leaves eventHandler2 untouched, so the
                // unused eventHandler3 is dropped and the next pass starts from the fresh value.
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getFinanceGridCompletedEventArgs> eventHandler3 = ((System.EventHandler<getFinanceGridCompletedEventArgs>)(System.Delegate.Combine(eventHandler2, value)));
                    // A null value makes Combine return the snapshot itself. The exchange then
                    // succeeds on the first pass and leaves the list unchanged.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.baa, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
            remove {
                System.EventHandler<getFinanceGridCompletedEventArgs> eventHandler;
                eventHandler = this.baa;
                System.EventHandler<getFinanceGridCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getFinanceGridCompletedEventArgs> eventHandler3 = ((System.EventHandler<getFinanceGridCompletedEventArgs>)(System.Delegate.Remove(eventHandler2, value)));
                    // When value is itself a list, Remove matches it as a contiguous run. With
                    // A+B+C stored, removing B+C leaves A. Removing A+C leaves all three, because
                    // A and C are not adjacent.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.baa, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
        }
        
        /// <summary>
        /// Handlers of getFinancialStatementGridCompleted take the sender and a
        /// getFinancialStatementGridCompletedEventArgs, and the accessors below keep them in bab.
        /// </summary>
        public event System.EventHandler<getFinancialStatementGridCompletedEventArgs> getFinancialStatementGridCompleted {
            add {
                System.EventHandler<getFinancialStatementGridCompletedEventArgs> eventHandler;
                eventHandler = this.bab;
                System.EventHandler<getFinancialStatementGridCompletedEventArgs> eventHandler2;
                do {
                    // eventHandler2 fixes the comparand for this pass. eventHandler is about to be
                    // overwritten by the exchange result, and the loop needs both values to tell a
                    // won exchange from a lost race.
                    eventHandler2 = eventHandler;
                    System.EventHandler<getFinancialStatementGridCompletedEventArgs> eventHandler3 = ((System.EventHandler<getFinancialStatementGridCompletedEventArgs>)(System.Delegate.Combine(eventHandler2, value)));
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bab, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
            remove {
                System.EventHandler<getFinancialStatementGridCompletedEventArgs> eventHandler;
                eventHandler = this.bab;
                System.EventHandler<getFinancialStatementGridCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getFinancialStatementGridCompletedEventArgs> eventHandler3 = ((System.EventHandler<getFinancialStatementGridCompletedEventArgs>)(System.Delegate.Remove(eventHandler2, value)));
                    // A null value makes Remove return the snapshot unchanged. Unsubscribing null
                    // therefore rewrites bab with its own value and ends after one pass.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bab, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
        }
        
        /// <summary>
        /// getClientSubInfoCompleted is backed by bac. An add and a remove racing on this event
        /// contend on the same field, so the exchange puts them in some order.
        /// </summary>
        public event System.EventHandler<getClientSubInfoCompletedEventArgs> getClientSubInfoCompleted {
            add {
                System.EventHandler<getClientSubInfoCompletedEventArgs> eventHandler;
                eventHandler = this.bac;
                System.EventHandler<getClientSubInfoCompletedEventArgs> eventHandler2;
                // The loop has no retry cap. It ends on the first pass whose exchange finds bac
                // unchanged, so heavy contention costs extra passes rather than parking the thread
                // on a lock.
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getClientSubInfoCompletedEventArgs> eventHandler3 = ((System.EventHandler<getClientSubInfoCompletedEventArgs>)(System.Delegate.Combine(eventHandler2, value)));
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bac, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
            remove {
                System.EventHandler<getClientSubInfoCompletedEventArgs> eventHandler;
                eventHandler = this.bac;
                System.EventHandler<getClientSubInfoCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    // Remove compares by delegate equality. A fresh delegate built from the same
                    // target object and method unsubscribes an earlier one, even though it is a
                    // different instance.
                    System.EventHandler<getClientSubInfoCompletedEventArgs> eventHandler3 = ((System.EventHandler<getClientSubInfoCompletedEventArgs>)(System.Delegate.Remove(eventHandler2, value)));
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bac, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
        }
        
        /// <summary>
        /// getFirmNumbersAccCodeCompleted is backed by bad, and subscribing with += or -= in C#
        /// runs the matching accessor below.
        /// </summary>
        public event System.EventHandler<getFirmNumbersAccCodeCompletedEventArgs> getFirmNumbersAccCodeCompleted {
            add {
                System.EventHandler<getFirmNumbersAccCodeCompletedEventArgs> eventHandler;
                eventHandler = this.bad;
                System.EventHandler<getFirmNumbersAccCodeCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    // Handler order follows the order in which exchanges succeed. Two threads
                    // adding at once end up in whichever order their exchanges land, not the order
                    // their add calls began.
                    System.EventHandler<getFirmNumbersAccCodeCompletedEventArgs> eventHandler3 = ((System.EventHandler<getFirmNumbersAccCodeCompletedEventArgs>)(System.Delegate.Combine(eventHandler2, value)));
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bad, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
            remove {
                System.EventHandler<getFirmNumbersAccCodeCompletedEventArgs> eventHandler;
                eventHandler = this.bad;
                System.EventHandler<getFirmNumbersAccCodeCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getFirmNumbersAccCodeCompletedEventArgs> eventHandler3 = ((System.EventHandler<getFirmNumbersAccCodeCompletedEventArgs>)(System.Delegate.Remove(eventHandler2, value)));
                    // If another thread adds or removes between the snapshot and this exchange,
                    // this removal is worked out again against the newer list, so neither change
                    // is lost.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bad, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
        }
        
        /// <summary>
        /// getFinalSumAccCriteriaCompleted is backed by bae. The do-while form guarantees at least
        /// one build-and-exchange pass, even when bae is empty.
        /// </summary>
        public event System.EventHandler<getFinalSumAccCriteriaCompletedEventArgs> getFinalSumAccCriteriaCompleted {
            add {
                System.EventHandler<getFinalSumAccCriteriaCompletedEventArgs> eventHandler;
                eventHandler = this.bae;
                System.EventHandler<getFinalSumAccCriteriaCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getFinalSumAccCriteriaCompletedEventArgs> eventHandler3 = ((System.EventHandler<getFinalSumAccCriteriaCompletedEventArgs>)(System.Delegate.Combine(eventHandler2, value)));
                    // Starting from an empty bae: the snapshot is null and Combine yields value.
                    // The exchange returns null, which equals the snapshot, so the loop ends with
                    // value as the only handler.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bae, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
            remove {
                System.EventHandler<getFinalSumAccCriteriaCompletedEventArgs> eventHandler;
                eventHandler = this.bae;
                System.EventHandler<getFinalSumAccCriteriaCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getFinalSumAccCriteriaCompletedEventArgs> eventHandler3 = ((System.EventHandler<getFinalSumAccCriteriaCompletedEventArgs>)(System.Delegate.Remove(eventHandler2, value)));
                    // Removing a handler that was never added still costs one exchange, which
                    // stores the same list back. The loop then exits at once, because the returned
                    // value matches.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bae, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
        }
        
        /// <summary>
        /// getFirmWithoutCurrentCompleted is backed by baf.
        /// </summary>
        public event System.EventHandler<getFirmWithoutCurrentCompletedEventArgs> getFirmWithoutCurrentCompleted {
            add {
                System.EventHandler<getFirmWithoutCurrentCompletedEventArgs> eventHandler;
                // The plain read of baf may see a slightly out-of-date list. That only costs an
                // extra pass, because the exchange compares against the live field and returns its
                // current value.
                eventHandler = this.baf;
                System.EventHandler<getFirmWithoutCurrentCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getFirmWithoutCurrentCompletedEventArgs> eventHandler3 = ((System.EventHandler<getFirmWithoutCurrentCompletedEventArgs>)(System.Delegate.Combine(eventHandler2, value)));
                    // The exchange is atomic on the reference field. Two threads working from the
                    // same snapshot cannot both replace it, and the loser sees the winner's list
                    // come back.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.baf, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
            remove {
                System.EventHandler<getFirmWithoutCurrentCompletedEventArgs> eventHandler;
                eventHandler = this.baf;
                System.EventHandler<getFirmWithoutCurrentCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getFirmWithoutCurrentCompletedEventArgs> eventHandler3 = ((System.EventHandler<getFirmWithoutCurrentCompletedEventArgs>)(System.Delegate.Remove(eventHandler2, value)));
                    // Removal retry trace: the snapshot is A+B and B is being removed, but another
                    // thread stores A+B+C first. The exchange returns A+B+C, and the next pass
                    // removes B from that and stores A+C.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.baf, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
        }
        
        /// <summary>
        /// getClientlisttableCompleted is backed by bag, with handlers typed to
        /// getClientlisttableCompletedEventArgs.
        /// </summary>
        public event System.EventHandler<getClientlisttableCompletedEventArgs> getClientlisttableCompleted {
            add {
                System.EventHandler<getClientlisttableCompletedEventArgs> eventHandler;
                eventHandler = this.bag;
                System.EventHandler<getClientlisttableCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    // The cast back to the handler type holds because Combine gets two delegates
                    // of that same type and returns one of that type. When both are null it
                    // returns null, which the cast passes through.
                    System.EventHandler<getClientlisttableCompletedEventArgs> eventHandler3 = ((System.EventHandler<getClientlisttableCompletedEventArgs>)(System.Delegate.Combine(eventHandler2, value)));
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bag, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
            remove {
                System.EventHandler<getClientlisttableCompletedEventArgs> eventHandler;
                eventHandler = this.bag;
                System.EventHandler<getClientlisttableCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getClientlisttableCompletedEventArgs> eventHandler3 = ((System.EventHandler<getClientlisttableCompletedEventArgs>)(System.Delegate.Remove(eventHandler2, value)));
                    // The exchange takes bag by ref, so it compares and swaps the shared field
                    // itself; working on a local copy would leave other threads unaware of the
                    // change.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bag, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
        }
        
        /// <summary>
        /// getClientListDOSCompleted is backed by bah, and each add or remove call uses its own
        /// locals, so concurrent calls share only the field.
        /// </summary>
        public event System.EventHandler<getClientListDOSCompletedEventArgs> getClientListDOSCompleted {
            add {
                System.EventHandler<getClientListDOSCompletedEventArgs> eventHandler;
                eventHandler = this.bah;
                System.EventHandler<getClientListDOSCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    // Each successful add allocates a new invocation list one entry longer than
                    // the old one, so the cost of subscribing grows with the number of handlers
                    // already attached.
                    System.EventHandler<getClientListDOSCompletedEventArgs> eventHandler3 = ((System.EventHandler<getClientListDOSCompletedEventArgs>)(System.Delegate.Combine(eventHandler2, value)));
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bah, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
            remove {
                System.EventHandler<getClientListDOSCompletedEventArgs> eventHandler;
                eventHandler = this.bah;
                System.EventHandler<getClientListDOSCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    // A list that some other code read before this exchange still contains the
                    // removed handler. Removal only affects lists read from bah after the exchange
                    // succeeds.
                    System.EventHandler<getClientListDOSCompletedEventArgs> eventHandler3 = ((System.EventHandler<getClientListDOSCompletedEventArgs>)(System.Delegate.Remove(eventHandler2, value)));
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bah, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
        }
        
        /// <summary>
        /// getDOSFinConfirmCompleted is backed by bai, and its accessors follow the same
        /// snapshot-and-exchange loop with no extra checks on value.
        /// </summary>
        public event System.EventHandler<getDOSFinConfirmCompletedEventArgs> getDOSFinConfirmCompleted {
            add {
                System.EventHandler<getDOSFinConfirmCompletedEventArgs> eventHandler;
                eventHandler = this.bai;
                System.EventHandler<getDOSFinConfirmCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getDOSFinConfirmCompletedEventArgs> eventHandler3 = ((System.EventHandler<getDOSFinConfirmCompletedEventArgs>)(System.Delegate.Combine(eventHandler2, value)));
                    // An add that loses the race recombines value with the newer list, so the
                    // handler is appended exactly once no matter how many passes it takes.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bai, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
            remove {
                System.EventHandler<getDOSFinConfirmCompletedEventArgs> eventHandler;
                eventHandler = this.bai;
                System.EventHandler<getDOSFinConfirmCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getDOSFinConfirmCompletedEventArgs> eventHandler3 = ((System.EventHandler<getDOSFinConfirmCompletedEventArgs>)(System.Delegate.Remove(eventHandler2, value)));
                    // Order matters to Remove. With A+B stored, removing B+A leaves the list
                    // unchanged, because B followed by A does not occur as a run.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bai, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
        }
        
        /// <summary>
        /// getOpeningBalanceCompleted is backed by baj.
        /// </summary>
        public event System.EventHandler<getOpeningBalanceCompletedEventArgs> getOpeningBalanceCompleted {
            add {
                System.EventHandler<getOpeningBalanceCompletedEventArgs> eventHandler;
                eventHandler = this.baj;
                System.EventHandler<getOpeningBalanceCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getOpeningBalanceCompletedEventArgs> eventHandler3 = ((System.EventHandler<getOpeningBalanceCompletedEventArgs>)(System.Delegate.Combine(eventHandler2, value)));
                    // The loop tests the exchange's return value against the snapshot it passed
                    // in. An equal value means baj was replaced, and a different value becomes the
                    // next snapshot.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.baj, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
            remove {
                System.EventHandler<getOpeningBalanceCompletedEventArgs> eventHandler;
                eventHandler = this.baj;
                System.EventHandler<getOpeningBalanceCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getOpeningBalanceCompletedEventArgs> eventHandler3 = ((System.EventHandler<getOpeningBalanceCompletedEventArgs>)(System.Delegate.Remove(eventHandler2, value)));
                    // Removing one handler keeps the rest in their order. With A+B+C stored,
                    // removing B leaves A+C.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.baj, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
        }

        /// <summary>
        /// SendEmailCompleted is backed by bak and uses the plain AsyncCompletedEventArgs. Its
        /// handlers get Error, Cancelled and UserState, but no result property.
        /// </summary>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SendEmailCompleted {
            add {
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eventHandler;
                eventHandler = this.bak;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eventHandler3 = ((System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)(System.Delegate.Combine(eventHandler2, value)));
                    // Same build-then-exchange step as the other events. The only difference is
                    // the handler type, which fixes what Combine is allowed to join into bak.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bak, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
            remove {
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eventHandler;
                eventHandler = this.bak;
                System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> eventHandler3 = ((System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs>)(System.Delegate.Remove(eventHandler2, value)));
                    // Removing the last handler stores null in bak, and a later add then starts
                    // again from a null snapshot.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bak, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
        }

        /// <summary>
        /// GetFinancialReportNameCompleted is backed by bal, with handlers typed to
        /// GetFinancialReportNameCompletedEventArgs.
        /// </summary>
        public event System.EventHandler<GetFinancialReportNameCompletedEventArgs> GetFinancialReportNameCompleted {
            add {
                System.EventHandler<GetFinancialReportNameCompletedEventArgs> eventHandler;
                eventHandler = this.bal;
                System.EventHandler<GetFinancialReportNameCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<GetFinancialReportNameCompletedEventArgs> eventHandler3 = ((System.EventHandler<GetFinancialReportNameCompletedEventArgs>)(System.Delegate.Combine(eventHandler2, value)));
                    // Combining one handler into a list of two yields a new list of three. The
                    // two-entry list held by eventHandler2 stays intact for anyone still holding
                    // it.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bal, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
            remove {
                System.EventHandler<GetFinancialReportNameCompletedEventArgs> eventHandler;
                eventHandler = this.bal;
                System.EventHandler<GetFinancialReportNameCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<GetFinancialReportNameCompletedEventArgs> eventHandler3 = ((System.EventHandler<GetFinancialReportNameCompletedEventArgs>)(System.Delegate.Remove(eventHandler2, value)));
                    // When a removal races with another removal of the same handler, the second
                    // pass finds it already gone and stores the list unchanged.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bal, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
        }
        
        /// <summary>
        /// getTransactionDetailsCompleted is backed by bam.
        /// </summary>
        public event System.EventHandler<getTransactionDetailsCompletedEventArgs> getTransactionDetailsCompleted {
            add {
                System.EventHandler<getTransactionDetailsCompletedEventArgs> eventHandler;
                eventHandler = this.bam;
                System.EventHandler<getTransactionDetailsCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getTransactionDetailsCompletedEventArgs> eventHandler3 = ((System.EventHandler<getTransactionDetailsCompletedEventArgs>)(System.Delegate.Combine(eventHandler2, value)));
                    // A handler subscribed from several threads at once appears once per
                    // successful add, because each thread's pass recombines value against whatever
                    // list it finds.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bam, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
            remove {
                System.EventHandler<getTransactionDetailsCompletedEventArgs> eventHandler;
                eventHandler = this.bam;
                System.EventHandler<getTransactionDetailsCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getTransactionDetailsCompletedEventArgs> eventHandler3 = ((System.EventHandler<getTransactionDetailsCompletedEventArgs>)(System.Delegate.Remove(eventHandler2, value)));
                    // Remove of a value equal to the whole stored list returns null, so
                    // unsubscribing a combined delegate that exactly matches bam empties it.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bam, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
        }
        
        /// <summary>
        /// getSaudaregisterRefreshCompleted is backed by ban, and its add and remove run the same
        /// atomic retry loop over that field alone.
        /// </summary>
        public event System.EventHandler<getSaudaregisterRefreshCompletedEventArgs> getSaudaregisterRefreshCompleted {
            add {
                System.EventHandler<getSaudaregisterRefreshCompletedEventArgs> eventHandler;
                eventHandler = this.ban;
                System.EventHandler<getSaudaregisterRefreshCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getSaudaregisterRefreshCompletedEventArgs> eventHandler3 = ((System.EventHandler<getSaudaregisterRefreshCompletedEventArgs>)(System.Delegate.Combine(eventHandler2, value)));
                    // Replacement happens only through this exchange, so ban never holds a list
                    // that mixes two threads' partial edits.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.ban, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
            remove {
                System.EventHandler<getSaudaregisterRefreshCompletedEventArgs> eventHandler;
                eventHandler = this.ban;
                System.EventHandler<getSaudaregisterRefreshCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getSaudaregisterRefreshCompletedEventArgs> eventHandler3 = ((System.EventHandler<getSaudaregisterRefreshCompletedEventArgs>)(System.Delegate.Remove(eventHandler2, value)));
                    // A remove that retries rebuilds its list from the newest value of ban, not
                    // from the first snapshot, so adds made meanwhile survive.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.ban, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
        }
        
        /// <summary>
        /// getDematregisterCompleted is backed by bao.
        /// </summary>
        public event System.EventHandler<getDematregisterCompletedEventArgs> getDematregisterCompleted {
            add {
                System.EventHandler<getDematregisterCompletedEventArgs> eventHandler;
                eventHandler = this.bao;
                System.EventHandler<getDematregisterCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getDematregisterCompletedEventArgs> eventHandler3 = ((System.EventHandler<getDematregisterCompletedEventArgs>)(System.Delegate.Combine(eventHandler2, value)));
                    // Trace with one competing writer: the first exchange returns X, not the
                    // snapshot, so the loop runs once more. The second exchange finds X still
                    // stored and returns it, which ends the loop.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bao, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
            remove {
                System.EventHandler<getDematregisterCompletedEventArgs> eventHandler;
                eventHandler = this.bao;
                System.EventHandler<getDematregisterCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getDematregisterCompletedEventArgs> eventHandler3 = ((System.EventHandler<getDematregisterCompletedEventArgs>)(System.Delegate.Remove(eventHandler2, value)));
                    // Removing a handler that appears twice needs two calls. Each call succeeds on
                    // its own exchange and takes out the later copy first.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bao, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
        }
        
        /// <summary>
        /// getBrokerageCompleted is backed by bap, with handlers typed to
        /// getBrokerageCompletedEventArgs.
        /// </summary>
        public event System.EventHandler<getBrokerageCompletedEventArgs> getBrokerageCompleted {
            add {
                System.EventHandler<getBrokerageCompletedEventArgs> eventHandler;
                eventHandler = this.bap;
                System.EventHandler<getBrokerageCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getBrokerageCompletedEventArgs> eventHandler3 = ((System.EventHandler<getBrokerageCompletedEventArgs>)(System.Delegate.Combine(eventHandler2, value)));
                    // A thread that never wins the exchange keeps retrying. Progress is still made
                    // overall, because every failure means some other thread's exchange succeeded.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bap, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
            remove {
                System.EventHandler<getBrokerageCompletedEventArgs> eventHandler;
                eventHandler = this.bap;
                System.EventHandler<getBrokerageCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getBrokerageCompletedEventArgs> eventHandler3 = ((System.EventHandler<getBrokerageCompletedEventArgs>)(System.Delegate.Remove(eventHandler2, value)));
                    // Remove never throws for an absent handler; it returns the snapshot, so the
                    // call completes after one unchanged exchange.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bap, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
        }
        
        /// <summary>
        /// getDosSaudaregisterCompleted is backed by baq.
        /// </summary>
        public event System.EventHandler<getDosSaudaregisterCompletedEventArgs> getDosSaudaregisterCompleted {
            add {
                System.EventHandler<getDosSaudaregisterCompletedEventArgs> eventHandler;
                eventHandler = this.baq;
                System.EventHandler<getDosSaudaregisterCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getDosSaudaregisterCompletedEventArgs> eventHandler3 = ((System.EventHandler<getDosSaudaregisterCompletedEventArgs>)(System.Delegate.Combine(eventHandler2, value)));
                    // Adding null or a duplicate takes the same path as any other add. The only
                    // checking is done by Combine itself.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.baq, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
            remove {
                System.EventHandler<getDosSaudaregisterCompletedEventArgs> eventHandler;
                eventHandler = this.baq;
                System.EventHandler<getDosSaudaregisterCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getDosSaudaregisterCompletedEventArgs> eventHandler3 = ((System.EventHandler<getDosSaudaregisterCompletedEventArgs>)(System.Delegate.Remove(eventHandler2, value)));
                    // Unsubscribing works against the list as it stands at the moment of the
                    // exchange, so a handler added after this call begins can still be removed by
                    // it.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.baq, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
        }
        
        /// <summary>
        /// getProfileSettingDetailsCompleted is backed by bar.
        /// </summary>
        public event System.EventHandler<getProfileSettingDetailsCompletedEventArgs> getProfileSettingDetailsCompleted {
            add {
                System.EventHandler<getProfileSettingDetailsCompletedEventArgs> eventHandler;
                eventHandler = this.bar;
                System.EventHandler<getProfileSettingDetailsCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getProfileSettingDetailsCompletedEventArgs> eventHandler3 = ((System.EventHandler<getProfileSettingDetailsCompletedEventArgs>)(System.Delegate.Combine(eventHandler2, value)));
                    // bar is changed in one atomic step per successful pass. Readers never need a
                    // lock to get a consistent list from it.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bar, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
            remove {
                System.EventHandler<getProfileSettingDetailsCompletedEventArgs> eventHandler;
                eventHandler = this.bar;
                System.EventHandler<getProfileSettingDetailsCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getProfileSettingDetailsCompletedEventArgs> eventHandler3 = ((System.EventHandler<getProfileSettingDetailsCompletedEventArgs>)(System.Delegate.Remove(eventHandler2, value)));
                    // After a successful remove the loop ends with eventHandler and eventHandler2
                    // both holding the list that was replaced, not the new one.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bar, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
        }
        
        /// <summary>
        /// UpdateProfileSettingDetailsCompleted is backed by bas, with handlers typed to
        /// UpdateProfileSettingDetailsCompletedEventArgs.
        /// </summary>
        public event System.EventHandler<UpdateProfileSettingDetailsCompletedEventArgs> UpdateProfileSettingDetailsCompleted {
            add {
                System.EventHandler<UpdateProfileSettingDetailsCompletedEventArgs> eventHandler;
                eventHandler = this.bas;
                System.EventHandler<UpdateProfileSettingDetailsCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<UpdateProfileSettingDetailsCompletedEventArgs> eventHandler3 = ((System.EventHandler<UpdateProfileSettingDetailsCompletedEventArgs>)(System.Delegate.Combine(eventHandler2, value)));
                    // As with every event here, the new list replaces bas only when nothing else
                    // changed it since the snapshot; otherwise the pass repeats.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bas, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
            remove {
                System.EventHandler<UpdateProfileSettingDetailsCompletedEventArgs> eventHandler;
                eventHandler = this.bas;
                System.EventHandler<UpdateProfileSettingDetailsCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<UpdateProfileSettingDetailsCompletedEventArgs> eventHandler3 = ((System.EventHandler<UpdateProfileSettingDetailsCompletedEventArgs>)(System.Delegate.Remove(eventHandler2, value)));
                    // Removal of the sole handler leaves bas null, the same state as before any
                    // subscription.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bas, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
        }
        
        /// <summary>
        /// getDematRequestRegisterCompleted is backed by bat.
        /// </summary>
        public event System.EventHandler<getDematRequestRegisterCompletedEventArgs> getDematRequestRegisterCompleted {
            add {
                System.EventHandler<getDematRequestRegisterCompletedEventArgs> eventHandler;
                eventHandler = this.bat;
                System.EventHandler<getDematRequestRegisterCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getDematRequestRegisterCompletedEventArgs> eventHandler3 = ((System.EventHandler<getDematRequestRegisterCompletedEventArgs>)(System.Delegate.Combine(eventHandler2, value)));
                    // A null snapshot with a null value stays null: Combine returns null, and the
                    // exchange stores null back.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bat, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
            remove {
                System.EventHandler<getDematRequestRegisterCompletedEventArgs> eventHandler;
                eventHandler = this.bat;
                System.EventHandler<getDematRequestRegisterCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getDematRequestRegisterCompletedEventArgs> eventHandler3 = ((System.EventHandler<getDematRequestRegisterCompletedEventArgs>)(System.Delegate.Remove(eventHandler2, value)));
                    // A stale first read of bat only causes one extra pass, because the exchange
                    // returns the live value for the next attempt.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bat, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
        }
        
        /// <summary>
        /// getChatMessageDetailsCompleted is backed by bau and follows the same lock-free scheme.
        /// Its subscriptions are independent of every other event's field.
        /// </summary>
        public event System.EventHandler<getChatMessageDetailsCompletedEventArgs> getChatMessageDetailsCompleted {
            add {
                System.EventHandler<getChatMessageDetailsCompletedEventArgs> eventHandler;
                eventHandler = this.bau;
                System.EventHandler<getChatMessageDetailsCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getChatMessageDetailsCompletedEventArgs> eventHandler3 = ((System.EventHandler<getChatMessageDetailsCompletedEventArgs>)(System.Delegate.Combine(eventHandler2, value)));
                    // Appends value after the existing handlers, so handlers added earlier come
                    // first in the invocation list stored in bau.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bau, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
            remove {
                System.EventHandler<getChatMessageDetailsCompletedEventArgs> eventHandler;
                eventHandler = this.bau;
                System.EventHandler<getChatMessageDetailsCompletedEventArgs> eventHandler2;
                do {
                    eventHandler2 = eventHandler;
                    System.EventHandler<getChatMessageDetailsCompletedEventArgs> eventHandler3 = ((System.EventHandler<getChatMessageDetailsCompletedEventArgs>)(System.Delegate.Remove(eventHandler2, value)));
                    // Removing takes out the last matching entry and keeps the rest in order. With
                    // A+B+A stored, removing A leaves A+B in bau.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref this.bau, eventHandler3, eventHandler2);
                }
                while ((eventHandler != eventHandler2));
            }
        }

    }
}
