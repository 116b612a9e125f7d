/*
 * Uploads queued client events to the broker service in batches of up to 50 and deletes each batch
 * locally once it is sent. DoInBackground opens an events context held in _context, ReadFromDb
 * loads the rows with the lowest Ids, SendEvents uploads them and RemoveEvents deletes the ones
 * sent. On an HTTP 413, SendEvents halves the batch and retries within the same run. Each outcome
 * also sets _reEnqueueDelay, which ReEnqueueDelay returns.
 */
using AutoMapper.QueryableExtensions;
using Microsoft.EntityFrameworkCore;
using MoDel.ApiClient;
using MoDel.Data;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities;
using MoDel.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using WebModels = www.ralrador.com.MoDel.Entities;

namespace MoDel.Tasks
{
    public class SendEventsTask
        : TaskBase
    {
        const int EVENT_COUNT = 50;
        public SendEventsTask()
            : base("Send events task")
        { }

        public override bool ReEnqueueOnSuccess => true;
        public override bool ReEnqueueOnError => true;

        /// <summary>
        /// Set at the start of each run and used by ReadFromDb and RemoveEvents, so those must be
        /// called only after DoInBackground assigns it.
        /// </summary>
        EventsDataContext? _context;

        static readonly TimeSpan SEND_EVENTS_INTERVAL_IDLE = TimeSpan.FromMinutes(5);
        static readonly TimeSpan SEND_EVENTS_INTERVAL_WORKING = TimeSpan.FromSeconds(30);
        static readonly TimeSpan SEND_EVENTS_INTERVAL_413 = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Holds the delay chosen by the last SendEvents outcome: 5 minutes when idle or after a
        /// non-413 failure, 30 seconds while events were found, 10 seconds after a 413.
        /// </summary>
        TimeSpan _reEnqueueDelay = SEND_EVENTS_INTERVAL_IDLE;
        public override TimeSpan ReEnqueueDelay => _reEnqueueDelay;

        protected override async Task<bool> DoInBackground(params object[] args)
        {
            using var scope = App.CreateScope();
            _context = ContextFactory.GetEventsContext(scope);
            var events = await ReadFromDb(EVENT_COUNT);
            return await SendEvents(events);
        }

        async Task<bool> SendEvents(List<PdaClientEvent> events)
        {
            // An empty list also results when ReadFromDb fails, so a read error counts as idle and
            // the run reports success.
            if (events.Count <= 0)
            {
                _reEnqueueDelay = SEND_EVENTS_INTERVAL_IDLE;
                return true;
            }

            _reEnqueueDelay = SEND_EVENTS_INTERVAL_WORKING;

            // Cap on how many events this pass sends; the list is truncated to it before each
            // upload, so a halved cap takes effect on the retry.
            var maxEventCount = Math.Min(events.Count, EVENT_COUNT);
            while (true)
            {
                if (maxEventCount < events.Count)
                {
                    events = events.Take(maxEventCount).ToList();
                }

                var sendResult = await SendToServer(events);
                if (sendResult == SendResult.Success)
                {
                    // Make sure we don't have more events than we were told to
                    // Send.
                    if (maxEventCount < events.Count)
                    {
                        events = events.Take(maxEventCount).ToList();
                    }

                    await RemoveEvents(events);

                    return true;
                }

                // Halving shrinks a full batch through 50, 25, 12, 6, 3, 1; a 413 at size 1 means
                // that single lowest-Id event cannot fit, so it is deleted and the run reports
                // failure.
                if (sendResult == SendResult.Http413)
                {
                    // The request is too long -- are we down to one event already?
                    if (maxEventCount == 1)
                    {
                        events = events.Take(maxEventCount).ToList();

                        // Remove the event -- we are not going to be able to send it.
                        await RemoveEvents(events);

                        return false;
                    }
                    _reEnqueueDelay = SEND_EVENTS_INTERVAL_413;

                    // Halve the number of events we are trying to send and try again.
                    maxEventCount /= 2;
                }
                else
                {
                    _reEnqueueDelay = SEND_EVENTS_INTERVAL_IDLE;
                    return false;
                }
            }
        }

        enum SendResult
        {
            Success,
            HttpError,
            Http413,
            Error
        }

        /// <summary>
        /// Maps the local events to the web model with AutoMapper's ProjectTo and sends them in one
        /// call; an empty list returns Success without contacting the broker.
        /// </summary>
        async Task<SendResult> SendToServer(List<PdaClientEvent> events)
        {
            try
            {
                if (events.Count > 0)
                {
                    var eventsToSend = events.AsQueryable().ProjectTo<WebModels.PdaClientEvent2>().ToArray();
                    var broker = XamarinBrokerServiceClient.Create(App.GetXamarinBrokerServiceBehaviour());
                    await broker.SendEventsAsync(eventsToSend);
                }
                return SendResult.Success;
            }
            catch (System.ServiceModel.ProtocolException pe) when (pe.Message.Contains("(413)"))
            {
                // .NET's WCF client reports the server's HTTP 413 this way rather than as a WebException.
                await EventManager.LogException(pe, WebModels.EventLevel.Warning, "Upload failed (HTTP 413) in send events task, thread: " + Thread.CurrentThread.Name!);
                return SendResult.Http413;
            }
            catch (WebException we)
            {
                if (we.Response is HttpWebResponse httpWebResponse &&
                    httpWebResponse.StatusCode == HttpStatusCode.RequestEntityTooLarge)
                {
                    string threadName = Thread.CurrentThread.Name!;
                    var message = "Upload failed (HTTP 413) in send events task, thread: " + threadName;
                    await EventManager.LogException(we, WebModels.EventLevel.Warning, message);
                    return SendResult.Http413;
                }
                else
                {
                    var message = "Upload failed (HTTP exception) in send events task, thread: " + Thread.CurrentThread.Name!;
                    await EventManager.LogException(we, WebModels.EventLevel.Warning, message);
                    return SendResult.HttpError;
                }
            }
            catch (Exception e)
            {
                string threadName = Thread.CurrentThread.Name!;
                var message = "Upload failed in send events task, thread: " + threadName;
                await EventManager.LogException(e, WebModels.EventLevel.Warning, message);
            }

            return SendResult.Error;
        }

        async Task<List<PdaClientEvent>> ReadFromDb(int maxCount)
        {
            try
            {

                // Ordering by Id makes each batch the stored events with the lowest Ids, the same
                // ones SendEvents later removes.
                return await (from e in _context!.Events orderby e.Id select e).Take(maxCount).ToListAsync();
            }
            catch (Exception e)
            {
                await EventManager.LogException(e, WebModels.EventLevel.Error);
            }

            return new List<PdaClientEvent>();
        }

        async Task RemoveEvents(List<PdaClientEvent> events)
        {
            // Removal failures are logged and not rethrown, so events that were sent stay stored
            // and are picked up by the next read.
            try
            {
                _context!.RemoveRange(events);
                await _context.SaveChangesAsync();
            }
            catch (Exception e)
            {
                await EventManager.LogException(e, WebModels.EventLevel.Error);
            }
        }
    }
}
