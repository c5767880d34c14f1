/*
 * Decides how to react when a search request replaces the previous one, in two steps.
 * CalculateState compares the old and new requests into SearchState flags, and CalculateAction
 * turns those flags, plus whether all data is cached and whether a request is running, into
 * combined SearchAction flags. Each state flag adds its own actions, and a final step removes
 * LetFinishOneRequest whenever a restart, continuation or cache drop is also planned.
 */
#pragma warning disable S1067

using VaultExplorer.Common.Managers;
using VaultExplorer.Datalayer.Services.ItemsSearch;

namespace VaultExplorer.Datalayer.Services
{

    internal static class WorkflowManager
    {
        /// <summary>
        /// Unknown is the starting value and is returned when no check adds a flag, which
        /// CalculateAction turns into DoNothing.
        /// </summary>
        public static SearchState CalculateState(VaultSearchRequest newRequest, VaultSearchRequest oldRequest)
        {
            var state = SearchState.Unknown;

            // Replacing a cancelled request with a live one returns NewRequest alone and skips
            // every other comparison.
            if (oldRequest.Cancellation.IsCancellationRequested &&
                !newRequest.Cancellation.IsCancellationRequested)
            {
                return SearchState.NewRequest;
            }

            if (newRequest.JustNextPageRequested)
            {
                state |= SearchState.NextPageRequested;
            }

            var oldAllPages = oldRequest.ShowOptions.AllPages;
            var newAllPages = newRequest.ShowOptions.AllPages;

            if (oldAllPages != newAllPages)
            {
                state |= SearchState.AllPagesChanged;
            }

            // Any difference found by EqualTo with these flag arguments counts as a change of
            // critical fields.
            if (!oldRequest.EqualTo(newRequest, true, false, false, false, false))
            {
                state |= SearchState.CriticalFieldsChanged;
            }

            if (!oldRequest.SortOptions.EqualTo(newRequest.SortOptions, false))
            {
                state |= SearchState.SortOptionsChanged;
            }

            return state;
        }

        /// <summary>
        /// Example: next page requested with no cache and a request running gives
        /// LetFinishOneRequest; if the sort also changed, CancelOldRequest, StartNewRequest and
        /// DropCache are added, and the final step removes LetFinishOneRequest.
        /// </summary>
        public static SearchAction CalculateAction(
             SearchState state, VaultSearchRequest newRequest, VaultSearchRequest oldRequest, bool isAllDataCached, bool requestInProcess)
        {
            if (state == SearchState.Unknown)
            {
                return SearchAction.DoNothing;
            }

            var action = SearchAction.Unknown;

            if (state.HasFlag(SearchState.NextPageRequested))
            {
                action |= CalculateActionOnNextPageRequested(oldRequest, isAllDataCached, requestInProcess);
            }

            if (state.HasFlag(SearchState.AllPagesChanged))
            {
                action |= CalculateActionOnAllPagesChanged(newRequest, oldRequest, isAllDataCached, requestInProcess);
            }

            if (state.HasFlag(SearchState.CriticalFieldsChanged))
            {
                action |= CalculateActionOnChangedCriticalFields();
            }

            if (state.HasFlag(SearchState.SortOptionsChanged))
            {
                action |= CalculateActionOnSortOptionsChanged(isAllDataCached, requestInProcess);
            }

            if (state.HasFlag(SearchState.NewRequest))
            {
                action |= SearchAction.StartNewRequest;
            }

            // Letting the running request finish conflicts with restarting, continuing it or
            // dropping the cache, so in those cases the flag is cleared.
            if (action.HasFlag(SearchAction.ContinueFixedOrStart) || action.HasFlag(SearchAction.DropCache) ||
                action.HasFlag(SearchAction.StartNewRequest))
            {
                action &= ~SearchAction.LetFinishOneRequest;
            }

            return action;
        }

        /// <summary>
        /// With all data cached nothing new is fetched, and a running request is left to finish;
        /// otherwise the running request is left to finish, or a new one starts when nothing is
        /// running.
        /// </summary>
        private static SearchAction CalculateActionOnNextPageRequested(
            VaultSearchRequest oldRequest, bool isAllDataCached, bool requestInProcess)
        {
            var action = SearchAction.Unknown;

            if (isAllDataCached)
            {
                action |= SearchAction.DoNothing;

                if (requestInProcess)
                {
                    action |= SearchAction.LetFinishOneRequest;
                }
            }
            else
            {
                action |= requestInProcess ? SearchAction.LetFinishOneRequest : SearchAction.StartNewRequest;

                if (!requestInProcess)
                {
                    // Logs a debug message when a new request has to start for the next page while
                    // the old request was not showing all pages.
                    Logger.DebugIf(!oldRequest.ShowOptions.AllPages, "Suspicious state when next page requested!");
                }
            }
            return action;
        }

        /// <summary>
        /// Without a full cache the page number and offset are always fixed; a running request
        /// either gets an unlimited page size, when all pages are now wanted, or continues as
        /// fixed, and with nothing running a new request starts.
        /// </summary>
        private static SearchAction CalculateActionOnAllPagesChanged(
            VaultSearchRequest newRequest, VaultSearchRequest oldRequest, bool isAllDataCached, bool requestInProcess)
        {
            var action = SearchAction.Unknown;

            var oldAllPages = oldRequest.ShowOptions.AllPages;
            var newAllPages = newRequest.ShowOptions.AllPages;

            if (isAllDataCached)
            {
                action |= SearchAction.DoNothing;

                if (requestInProcess)
                {
                    action |= SearchAction.LetFinishOneRequest;
                }
            }
            else
            {
                action |= SearchAction.FixPageNumberAndOffset;

                if (requestInProcess)
                {
                    action |= newAllPages ? SearchAction.FixPageSizeToUnlimited : SearchAction.ContinueFixedOrStart;
                }
                else
                {
                    action |= SearchAction.StartNewRequest;
                }
            }
            return action;
        }

        /// <summary>
        /// A critical change always cancels, restarts and drops the cache, whatever the cache or
        /// request state.
        /// </summary>
        private static SearchAction CalculateActionOnChangedCriticalFields()
        {
            return SearchAction.CancelOldRequest | SearchAction.StartNewRequest | SearchAction.DropCache;
        }

        /// <summary>
        /// When all data is cached the new sort needs no fetch; otherwise the cached order is no
        /// longer usable, so the old request is cancelled, the cache dropped and a new request
        /// started.
        /// </summary>
        private static SearchAction CalculateActionOnSortOptionsChanged(bool isAllDataCached, bool requestInProcess)
        {
            var action = SearchAction.Unknown;

            if (isAllDataCached)
            {
                action |= SearchAction.DoNothing;

                if (requestInProcess)
                {
                    action |= SearchAction.LetFinishOneRequest;
                }
            }
            else
            {
                action |= SearchAction.CancelOldRequest | SearchAction.StartNewRequest | SearchAction.DropCache;
            }
            return action;
        }
    }
}
