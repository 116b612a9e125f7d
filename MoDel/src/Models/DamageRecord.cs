/*
 * Describes one recorded damage: a float point (X, Y), an integer region rectangle, names, ids
 * that tie it to a flat car, region, part and prototype, and its pictures. Only PreviewFilePath,
 * PreviewImageSource, HasPhoto and PicturesNumber go through SetProperty. The rest are plain
 * auto-properties with no notification, so replacing Pictures or Name is not announced to
 * bindings.
 */
using MoDel.ViewModels;
using System.Collections.Generic;
using Xamarin.Forms;

namespace MoDel.Models
{
    public class DamageRecord : BindableViewModelBase
    {
        bool _hasPhoto;
        ImageSource _previewImageSource;
        string _previewFilePath;
        int _picturesNumber;

        public float X { get; set; }

        public float Y { get; set; }

        public int RegionX { get; set; }

        public int RegionWidth { get; set; }

        public int RegionY { get; set; }

        public int RegionHeight { get; set; }

        public string Name { get; set; }

        public string Detail { get; set; }

        public string PreviewFilePath
        {
            get => _previewFilePath;
            set => SetProperty(ref _previewFilePath, value);
        }

        public ImageSource PreviewImageSource
        {
            get => _previewImageSource;
            set => SetProperty(ref _previewImageSource, value);
        }

        public bool HasPhoto
        {
            get => _hasPhoto;
            set => SetProperty(ref _hasPhoto, value);
        }

        public bool IsCopy { get; set; }

        public long FlatCarRegionId { get; set; }

        public long FlatCarPartId { get; set; }

        public long FlatCarId { get; set; }

        public string DamageId { get; set; }

        public long DamagePrototypeId { get; set; }

        public List<PictureRecord> Pictures { get; set; }

        /// <summary>
        /// A stored count, not derived from Pictures. Nothing here keeps it equal to
        /// Pictures.Count, so whoever changes the list must also set this.
        /// </summary>
        public int PicturesNumber
        {
            get => _picturesNumber;
            set => SetProperty(ref _picturesNumber, value);
        }

        public string RegionTitle { get; set; }
    }
}
