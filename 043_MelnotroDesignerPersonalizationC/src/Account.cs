/*
 * Sends tracking actions for one live identifier to the configured endpoint. Each call checks its
 * input, maps the public actions to contract objects, adds the installation id read from Settings
 * at call time, and posts the result as JSON through the shared client. Transport failures and
 * non-success responses become IOException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Melnotro.Designer.Personalization.Client
{
    public class Account
    {
        /// <summary>
        /// Identifier written to the live field of every registration this instance posts.
        /// </summary>
        private readonly Guid live;

        public Account(Guid live)
        {
            this.live = live;
        }

        public Task TrackAsync(TrackingAction action)
        {
            if (action == null)
            {
                throw new ArgumentNullException();
            }

            // Wraps the single action in a one-element array so both overloads share one sending
            // path.
            var actions = new[] {action};
            return TrackAsync(actions);
        }

        public async Task TrackAsync(IReadOnlyList<TrackingAction> actions)
        {
            if (actions == null)
            {
                throw new ArgumentNullException();
            }

            // An empty list is rejected rather than posting a registration with no actions.
            if (actions.Count == 0)
            {
                throw new ArgumentException();
            }

            try
            {
                // Mapping runs inside the try, but an ArgumentOutOfRangeException from an unknown
                // action type is not caught below, so it reaches the caller unwrapped.
                var content = HttpContentHelpers.Create(new Contracts.Registration
                {
                    Live = live,
                    Installation = Settings.Installation,
                    Actions = actions.Select(MapAction).ToArray()
                });

                // An empty relative URI posts to the client's base address itself.
                var response = await Infrastructure.HttpClient.PostAsync(string.Empty, content);

                if (!response.IsSuccessStatusCode)
                {
                    throw new IOException(ExceptionStrings.IOError);
                }
            }
            catch (HttpRequestException exception)
            {
                throw new IOException(ExceptionStrings.IOError, exception);
            }
            catch (TaskCanceledException exception)
            {
                // A canceled or timed-out request surfaces as TaskCanceledException and is
                // reported the same way as a network failure.
                throw new IOException(ExceptionStrings.IOError, exception);
            }
        }

        private static Contracts.Action MapAction(TrackingAction action)
        {
            var type = MapActionType(action.Type);
            var parameters = action.Parameters.Select(p => new Contracts.Parameter {Key = p.Key, Value = p.Value})
                .ToArray();

            return new Contracts.Action {Type = type, Parameters = parameters};
        }

        private static Contracts.ActionType MapActionType(ActionType type) => type switch
        {
            ActionType.Login => Contracts.ActionType.Login,
            ActionType.License => Contracts.ActionType.License,
            _ => throw new ArgumentOutOfRangeException()
        };
    }
}
