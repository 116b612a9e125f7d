/*
 * Builds image cache keys from the binding context first and the image source second, so a picture
 * bound to a damage, picture or repeater record is keyed by that record rather than by the source
 * object.
 */
using FFImageLoading.Forms;
using MoDel.Models;
using Xamarin.Forms;

namespace MoDel.Data
{

    public class DamagePhotoCacheKeyFactory : ICacheKeyFactory
	{
        public string GetKey(ImageSource imageSource, object bindingContext)
        {
            if (imageSource == null) return null;

			// Stays empty for any other binding context, so those keys rest on the source alone.
			string viewModelFilePath = string.Empty; 
			if (bindingContext is DamageRecord damageRecord)
            {
                viewModelFilePath = damageRecord.PreviewFilePath;
            }
			else if (bindingContext is PictureRecord pictureRecord)
			{
				viewModelFilePath = pictureRecord.FileName;
			}
			else if (bindingContext is RepeaterControlsContext repeaterControlContext)
			{
				viewModelFilePath = repeaterControlContext.DamagePhotoGuid.ToString();
			}


            // For a DamageRecord with preview path p.jpg, a stream source gives
            // DamageStreamSuffix+p.jpg and a file source gives DamageFileSuffix+p.jpg, whatever
            // the stream or file holds.
            if (imageSource is StreamImageSource streamSource)
            {
				if (bindingContext is DamageRecord)
                {
					return "DamageStreamSuffix+" + viewModelFilePath;
                }
				else if (bindingContext is PictureRecord)
				{
					return "DamagePictureStreamSuffix+" + viewModelFilePath;
				}
				else if (bindingContext is RepeaterControlsContext)
				{
					return "RepeaterStreamSuffix+" + viewModelFilePath;
                }

                // Without a known record, the stream's hash code keeps different stream sources
                // apart.
                return $"{streamSource.Stream.GetHashCode()}+CustomStreamSuffix+{viewModelFilePath}";
            }
            else if (imageSource is FileImageSource fileImageSource)
            {
				if (bindingContext is DamageRecord)
                {
                    return "DamageFileSuffix+" + viewModelFilePath;
                }
				else if (bindingContext is PictureRecord)
				{
					return "DamagePictureStreamSuffix+" + viewModelFilePath;
				}
				else if (bindingContext is RepeaterControlsContext)
				{
					return "RepeaterStreamSuffix+" + viewModelFilePath;
                }

				return fileImageSource.File + "+CustomFileSuffix+" + viewModelFilePath;
            }
            else if (imageSource is UriImageSource uriImageSource)
            {
				return $"{uriImageSource.Uri}+CustomUriSuffix+{viewModelFilePath}";
            }

            // Null sources return null above; any other source kind is refused.
            throw new System.NotImplementedException("ImageSource type not supported");
        }
	}

}
