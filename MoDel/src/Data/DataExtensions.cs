/*
 * Adds a query extension that fetches the rows matching a predicate, schedules their deletion on
 * the given context and returns them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using MoDel.DataLayer.Data;
using Microsoft.EntityFrameworkCore;

namespace MoDel.Data
{
    public static class DataExtensions
    {
        public static async Task<IEnumerable<T>> Remove<T>(this IQueryable<T> dataSet, Expression<Func<T, bool>> predicate, DataContext context) where T : class, www.ralrador.com.MoDel.Entities.IEntityBase
        {            
            var list = await dataSet.Where(predicate).ToListAsync();
            // This only marks the loaded entities as deleted in the context, so the caller must
            // save the context for the rows to leave the store.
            context.RemoveRange(list);
            return list;
        }
    }
}
