using System;
using System.Collections.Generic;
using MoDel.DataLayer.Entities;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Extensions
{
    /// <summary>
    /// Keeps DocumentModel.ImageGuids, the list of every picture the document refers to, in step
    /// with its pictures; removing a vehicle deletes the stored pictures by this list.
    /// </summary>
    public static class DocumentModelExtensions
    {
        /// <summary>
        /// Rebuilds ImageGuids from the document's pictures, form-control pictures, nested
        /// pictures, the pictures of its flat-car damages and the pictures in its data set
        /// (repeater rows included), the way Document2.GetImageGuids collects them.
        /// </summary>
        public static void UpdateImageGuids(this DocumentModel document)
        {
            var guids = new List<Guid>();
            AddGuids(guids, document.Pictures);
            AddGuids(guids, document.FormControlPictures);
            AddGuids(guids, document.NestedPictures);
            if (document.FlatCars != null)
            {
                foreach (var flatCar in document.FlatCars)
                {
                    if (flatCar?.Damages == null)
                        continue;
                    foreach (var damage in flatCar.Damages)
                    {
                        AddGuids(guids, damage?.Pictures);
                    }
                }
            }
            AddGuids(guids, document.DataSet);
            document.ImageGuids = guids;
        }

        /// <summary>
        /// Adds the picture's guid to ImageGuids unless it is there already.
        /// </summary>
        public static void AddImageGuid(this DocumentModel document, PictureFieldValue2 picture)
        {
            if (picture == null)
                return;
            if (document.ImageGuids == null)
                document.ImageGuids = new List<Guid>();
            if (!document.ImageGuids.Contains(picture.Guid))
                document.ImageGuids.Add(picture.Guid);
        }

        private static void AddGuids(List<Guid> guids, IEnumerable<PictureFieldValue2> pictures)
        {
            if (pictures == null)
                return;
            foreach (var picture in pictures)
            {
                if (picture != null && !guids.Contains(picture.Guid))
                    guids.Add(picture.Guid);
            }
        }

        private static void AddGuids(List<Guid> guids, IDictionary<string, FieldValueBase2> dataSet)
        {
            if (dataSet == null)
                return;
            foreach (var value in dataSet.Values)
            {
                if (value is PictureFieldValue2 picture)
                {
                    AddGuids(guids, new[] { picture });
                }
                else if (value is RepeaterFieldValue2 repeater && repeater.Value != null)
                {
                    foreach (var row in repeater.Value)
                    {
                        AddGuids(guids, row);
                    }
                }
            }
        }
    }
}
