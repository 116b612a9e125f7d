/*
 * Pulls chat messages from the server and merges them into the local store. The request starts at
 * midnight of the newest local message's day, or has no date when no messages are stored, so
 * messages already stored from that day come back again and are matched by Guid. Only messages for
 * vehicles present locally are kept, each is tagged with the current user, and all changes are
 * saved together by the single SaveChanges after the loop.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Helpers
{
    public class MessageDownloadHelper
    {
        public static async Task DownloadLatestMessages(DataContext context, Guid? vehicleGuid = null)
        {
            // Only the date part is kept, so a newest message at 14:30 requests everything from
            // 00:00 of that day.
            var latestMessageTime = context.ChatMessages.OrderByDescending(m => m.CreatedAt).Select(m => new { m.CreatedAt.Date }).FirstOrDefault()?.Date;

            var messages = await ServiceHelper.Using<XamarinServiceClient, MobileMessageView[]>(client => client.GetMessagesAsync(vehicleGuid, latestMessageTime));
            if (messages == null || messages.Length == 0)
                return;

            // A vehicle is matched on its BaseUniqueId when set, otherwise on its UniqueId.
            var vehicles = context.Vehicles.Select(v => v.BaseUniqueId ?? v.UniqueId).Distinct().ToList();
            var lastMessages = context.ChatMessages.Select(cm => new { cm.Id, cm.Guid, cm.IsViewed }).ToList().ToDictionary(cm => cm.Guid, cm => cm);

            var userGuid = App.CurrentIdentity.Guid;
            foreach (var message in messages)
            {
                if (!message.VehicleGuid.HasValue || !vehicles.Contains(message.VehicleGuid.Value))
                {
                    continue;
                }

                var chatMessage = Mapper.Map<ChatMessage>(message);
                chatMessage.UserGuid = userGuid;

                long lastMessageId = 0;
                // A known Guid reuses the local Id so the message is updated instead of stored
                // twice, and keeps whether it was read.
                if (lastMessages.ContainsKey(message.Guid))
                {
                    lastMessageId = lastMessages[message.Guid].Id;
                    chatMessage.Id = lastMessageId;
                    chatMessage.IsViewed = lastMessages[message.Guid].IsViewed;
                }
                context.AddOrUpdate(chatMessage, lastMessageId);
            }

            context.SaveChanges();
        }
    }
}
