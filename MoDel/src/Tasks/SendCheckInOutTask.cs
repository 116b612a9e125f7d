/*
 * Uploads every stored check-in/out record whose status is not Sent, then marks those records Sent
 * once the server accepts them. GenereateDataForSending must run before Send, because it fills the
 * two shared fields that Send uploads and updates: the tracked entity list and the per-vehicle
 * payload. Both steps use the one DataContext opened in DoInBackground, so the status changes are
 * saved through the same context that loaded the rows.
 */
using Microsoft.EntityFrameworkCore;
using MoDel.ApiClient;
using MoDel.Data;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities;
using MoDel.Helpers;
using MoDel.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WebModels = www.ralrador.com.MoDel.Entities;

namespace MoDel.Tasks
{
    public class SendCheckInOutTask
        : TaskBase
    {
        List<CheckInOut> notSentData;
        Dictionary<Guid, WebModels.CheckInOut[]> dataForSending;
        public SendCheckInOutTask()
            : base("Send Check In/Out task")
        { }

        protected override async Task<bool> DoInBackground(params object[] args)
        {
            // The context is disposed only when DoInBackground returns, which is after Send has
            // awaited SaveChangesAsync.
            using var context = ContextFactory.GetDataContext(App.CreateScope());
            GenereateDataForSending(context);
            await Send(context);
            return true;
        }

        void GenereateDataForSending(DataContext context)
        {
            dataForSending = new Dictionary<Guid, WebModels.CheckInOut[]>();
            // IgnoreQueryFilters lets rows that the context's global query filters would hide
            // count too; the list keeps the tracked entities that Send later sets to Sent.
            notSentData = context.CheckInOut.IgnoreQueryFilters().Where(d => d.Status != DataStatus.Sent).ToList();
            foreach (var cio in notSentData)
            {
                var d = new WebModels.CheckInOut
                {
                    Action = cio.Action,
                    SubmittedAt = cio.ActionDateTime,
                    Location = cio.Location,
                    Mileage = cio.Mileage,
                    EncodedSignature = cio.EncodedSignature,
                    SignedAt = cio.SignatureTime,
                    DeviceNumber = App.DeviceId ?? "",
                };
                AddDataForSending(cio.VehicleGuid, d);
            }
        }

        /// <summary>
        /// Groups payloads by vehicle: records for vehicles A, A, B give {A: [a1, a2], B: [b1]},
        /// each array in the order the rows were read.
        /// </summary>
        void AddDataForSending(Guid vehicleGuid, WebModels.CheckInOut action)
        {
            if (dataForSending.ContainsKey(vehicleGuid))
            {
                var actions = dataForSending[vehicleGuid].ToList();
                actions.Add(action);
                dataForSending[vehicleGuid] = actions.ToArray();
            }
            else
            {
                var actions = new[] {action};
                dataForSending.Add(vehicleGuid, actions);
            }
        }

        async Task Send(DataContext context)
        {
            if (notSentData?.Count > 0)
            {
                await ServiceHelper.Using<XamarinServiceClient>(async client =>
                {
                    try
                    {
                        // A false result leaves every row unsent, so the next run gathers it
                        // again; exceptions are logged and not rethrown, so DoInBackground still
                        // returns true.
                        var isSuccessfull = await client.AddMultipleCheckInOutAsync(App.CurrentIdentity.Guid, dataForSending);
                        if (isSuccessfull)
                        {
                            foreach (var data in notSentData)
                            {
                                data.Status = DataStatus.Sent;
                            }
                            await context.SaveChangesAsync();
                        }
                    }
                    catch (Exception e)
                    {
                        await EventManager.LogException(e, WebModels.EventLevel.Error);
                    }
                });
            }
        }
    }
}
