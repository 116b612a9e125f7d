/*
 * Builds the diagnostics zip in memory and uploads it as soon as LoadAsync runs. Progress comes
 * back through MessagingCenter: ProgressReporter sends percentages under progressId, and LoadAsync
 * turns them into Progress and ProgressText for the time of the upload. One
 * CancellationTokenSource is shared by CancelCommand and Upload, where cancelling aborts the web
 * request. Whatever the outcome, the subscription is removed and the button changes from Cancel to
 * Close.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using MoDel.ApiClient;
using MoDel.Data;
using MoDel.Extensions;
using MoDel.Helpers;
using MoDel.Loaders;
using MoDel.Logging;
using MoDel.Resx;
using MoDel.Security;
using Xamarin.Forms;

namespace MoDel.ViewModels.Popup
{
    /// <summary>
    /// Packs what the app keeps for diagnostics (the files of the diagnostics folder and the event
    /// database) into one zip and uploads it to the binary upload route as soon as the popup opens.
    /// A finished upload is recorded with App.UpdateLastDiagnosticsSent and announced as
    /// "DiagnosticsUploaded". Cancel stops a running upload and closes the popup.
    /// </summary>
    public class DiagnosticsUploadViewModel : ViewModelBase
    {
        /// <summary>
        /// The message name under which ProgressReporter sends and LoadAsync subscribes; the two
        /// must match for progress to show.
        /// </summary>
        const string progressId = "DiagnosticsUploadProgress";
        /// <summary>
        /// HttpWebRequest timeouts are in milliseconds: 90000 is 90 seconds for obtaining the
        /// request stream and the response.
        /// </summary>
        const int TIMEOUT = 90000;
        /// <summary>
        /// 300000 ms, five minutes, for each read or write on the request and response streams.
        /// </summary>
        const int TIMEOUT_RW = 300000;

        /// <summary>
        /// Created once for each view model, so after one cancellation its token stays cancelled
        /// for the popup's lifetime.
        /// </summary>
        readonly CancellationTokenSource _cancellation = new CancellationTokenSource();

        string _message;
        float _progress;
        string _progressText;
        bool _isUploaded;
        string _errorMessage;
        string _closeButtonTitle;

        public DiagnosticsUploadViewModel()
        {
            Title = TextResources.diagnostics;
            Message = TextResources.uploading_data_;
            // The button reads Cancel while the upload runs, and the finally block in LoadAsync
            // renames it Close.
            CloseButtonTitle = TextResources.cancel;
        }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public float Progress
        {
            get => _progress;
            set => SetProperty(ref _progress, value);
        }

        public string ProgressText
        {
            get => _progressText;
            set => SetProperty(ref _progressText, value);
        }

        public bool IsUploaded
        {
            get => _isUploaded;
            set => SetProperty(ref _isUploaded, value);
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            set => SetProperty(ref _errorMessage, value, () => OnPropertyChanged(nameof(IsErrorVisible)));
        }

        public bool IsErrorVisible => !string.IsNullOrEmpty(ErrorMessage);

        public string CloseButtonTitle
        {
            get => _closeButtonTitle;
            set => SetProperty(ref _closeButtonTitle, value);
        }

        public bool IsCancelEnabled => true;

        /// <summary>
        /// Not guarded by CanExecuteCommand, so a running upload can always be stopped.
        /// </summary>
        public ICommand CancelCommand => new Command(async () =>
        {
            // The token is cancelled before the popup closes, so the running upload is aborted and
            // ends in the cancelled catch.
            _cancellation.Cancel();
            await CloseView();
        });

        public override async Task LoadAsync()
        {
            MessagingCenter.Subscribe<ProgressReporter, int>(this, progressId, (pSender, progress) =>
            {
                // The percentage is scaled to the 0–1 range: 42 becomes 0.42 and the text "42%".
                Progress = progress / 100f;
                ProgressText = $"{progress}%";
            });

            try
            {
                // The whole zip is built before any network call, so it is held in memory as a
                // single array.
                var data = PackDiagnostics();
                await Upload(data, new ProgressReporter(progressId), _cancellation.Token);

                // Reached only when Upload returned without throwing, so only a completed upload
                // is recorded and announced.
                App.UpdateLastDiagnosticsSent();
                MessagingCenterHelper.Send(App.BroadcastSource, "DiagnosticsUploaded", new DiagnosticsUploadedEventArgs());

                Message = TextResources.v4_diagnostics_sent;
                IsUploaded = true;
            }
            catch (Exception) when (_cancellation.IsCancellationRequested)
            {
                // Cancelled by the user; the popup is already closing.
            }
            catch (Exception e)
            {
                await EventManager.LogException(e);
                // A WebException points to the connection; any other failure gets the general
                // upload error.
                ErrorMessage = e is WebException ? TextResources.check_internet_connection : TextResources.uploading_error;
            }
            finally
            {
                MessagingCenter.Unsubscribe<ProgressReporter, int>(this, progressId);
                CloseButtonTitle = TextResources.close;
            }
        }

        /// <summary>
        /// Files in use by the app (the event database) are read with shared access.
        /// </summary>
        static byte[] PackDiagnostics()
        {
            using (var zipStream = new MemoryStream())
            {
                // leaveOpen is true so that the memory stream outlives the archive; disposing the
                // archive writes the zip's closing records, so ToArray runs only after that.
                using (var zip = new ZipArchive(zipStream, ZipArchiveMode.Create, true))
                {
                    if (Directory.Exists(App.DiagnosticsFolderPath))
                    {
                        foreach (var path in Directory.GetFiles(App.DiagnosticsFolderPath))
                            AddFile(zip, path);
                    }
                    if (File.Exists(App.EventsDbPath))
                        AddFile(zip, App.EventsDbPath);
                }
                return zipStream.ToArray();
            }
        }

        static void AddFile(ZipArchive zip, string path)
        {
            // Entries are named by file name only, so the zip is flat, with no folder structure.
            var entry = zip.CreateEntry(Path.GetFileName(path));
            using (var source = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var target = entry.Open())
            {
                source.CopyTo(target);
            }
        }

        /// <summary>
        /// Posts the zip to the binary upload route with the headers the picture uploads use; only
        /// the exact answer "OK" counts as success.
        /// </summary>
        static async Task Upload(byte[] data, ProgressReporter progressReporter, CancellationToken cancellationToken)
        {
            // The upload address is looked up for each upload, and this call also honours the
            // cancellation token.
            var currentRoutes = await XamarinBrokerServiceClient.GetCurrentRoutesAsync(App.GetXamarinBrokerServiceBehaviour(), cancellationToken);

            var req = WebRequest.Create(currentRoutes.BinaryDataUploadUrl) as HttpWebRequest;
            req.Method = "POST";
            req.Timeout = TIMEOUT;
            req.ReadWriteTimeout = TIMEOUT_RW;
            req.ContentType = "application/zip";
            req.KeepAlive = true;
            req.SendChunked = true;

            req.Headers.WritePdaInfo();
            req.Headers["Type"] = "Diagnostics";
            // A new lower-case GUID is sent with each upload.
            req.Headers["Guid"] = Guid.NewGuid().ToString().ToLower();
            req.Headers["FileExtension"] = ".zip";

            var crc32 = new CRC32();
            crc32.ComputeHash(data);
            // The CRC is computed over the complete zip and sent as decimal text.
            req.Headers["CRC"] = crc32.CrcValue.ToString();
            req.ContentLength = data.Length;

            // While the registration lasts, a cancellation aborts the request, which makes a
            // pending stream or response call fail.
            using (cancellationToken.Register(() => req.Abort()))
            {
                using (var sourceStream = new MemoryStream(data))
                using (var requestStream = await req.GetRequestStreamAsync())
                {
                    // The zip is copied in 16384-byte blocks, and the reporter sends the progress
                    // percentages as it goes.
                    await sourceStream.CopyStreamAsync(requestStream, 16384, cancellationToken, progressReporter);
                }

                using (var response = (HttpWebResponse)await req.GetResponseAsync())
                using (var responseReader = new StreamReader(response.GetResponseStream()))
                {
                    var responseStr = await responseReader.ReadToEndAsync();
                    if (responseStr != "OK")
                        throw new IOException($"Failed to upload diagnostics, Response='{responseStr}'");
                }
            }
            // A cancellation that arrives after the response was read still throws here, so
            // LoadAsync does not record the upload as sent.
            cancellationToken.ThrowIfCancellationRequested();
        }
    }
}
