/*
 * Animates a dashed, curved arrow on a SkiaSharp canvas, running from a tip frame to the add-job
 * button of a carousel page. When the view appears, a stopwatch and a 300 ms repeating timer
 * start. Each tick works out a dash phase from the elapsed time and invalidates the canvas, and
 * the paint handler redraws the curve and arrowhead with that phase. On disappearing, the active
 * flag is cleared and the stopwatch stopped, so the timer ends on its next tick.
 */
using System;
using System.Diagnostics;
using MoDel.Shared;
using MoDel.ViewModels;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeView : CarouselContentViewBase
    {
        private const double cycleTime = 500.0;
        private readonly Stopwatch _stopwatch = new Stopwatch();
        private float _dashPhase = 20;
        private bool _isPageActive;

        public HomeView(ContentPageBase rootPage)
            : base(rootPage)
        {
            InitViewModel(new HomeViewModel());
            InitializeComponent();
            InitializeLayout();
        }

        private MoDel.ViewModels.HomeViewModel ViewModel
        {
            // The cast holds because the constructor passes a HomeViewModel to InitViewModel.
            get { return (MoDel.ViewModels.HomeViewModel)_viewModel; }
        }

        public override async void OnAppearing()
        {
            base.OnAppearing();

            _isPageActive = true;
            _stopwatch.Start();
            Device.StartTimer(TimeSpan.FromMilliseconds(300), () =>
            {
                // progress is the position within the current 500 ms cycle: 1,250 ms elapsed gives
                // 250/500 = 0.5, so the phase becomes 25, always in [0, 50).
                var progress = (_stopwatch.Elapsed.TotalMilliseconds % cycleTime) / cycleTime;
                _dashPhase = (float) (50.0 * progress);
                canvasView.InvalidateSurface();

                // The flag is checked after the redraw, so one last tick still repaints after the
                // view disappears; returning false then ends the timer.
                if (!_isPageActive)
                    _stopwatch.Stop();


                return _isPageActive;
            });
            
            LoadViewModel();
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            // The stopwatch is stopped but not reset, so a later OnAppearing resumes the phase
            // from the time already elapsed.
            _isPageActive = false;
            _stopwatch.Stop();
        }
        void OnCanvasViewPaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            var info = args.Info;
            var surface = args.Surface;
            var canvas = surface.Canvas;

            canvas.Clear();

            var paint = new SKPaint
            {
                Style = SKPaintStyle.Stroke,
                Color = SKColors.White,
                StrokeWidth = 5 * GetScalingFactor(),
                StrokeCap = SKStrokeCap.Butt,
                IsAntialias = true,
                    PathEffect = SKPathEffect.CreateDash(new[] {15 * GetScalingFactor(), 
                        5 * GetScalingFactor()}, _dashPhase),

                
            };

            var arrowPaint = new SKPaint()
            {
                Style = SKPaintStyle.Fill,
                Color = SKColors.White,
                IsAntialias = true,

                PathEffect = SKPathEffect.CreateCorner(1 * GetScalingFactor())
            };

            var path = new SKPath();

            // The button's Y is taken relative to TipGrid, while the tip frame's coordinates are
            // used directly.
            var diffHeight = (float)(AddJobBtn.Y - TipGrid.Y);

            var startX = (float)((StartTipFrame.X + StartTipFrame.Width/2) * GetScalingFactor());
            var startY = (float)((StartTipFrame.Y + StartTipFrame.Height) * GetScalingFactor());

            var subX = (float)((StartTipFrame.X + StartTipFrame.Width / 2) * GetScalingFactor());
            var subY = (float)((diffHeight + AddJobBtn.Height / 2) * GetScalingFactor());

            var endX = (float)((AddJobBtn.X) * GetScalingFactor());
            var endY = (float)((diffHeight + AddJobBtn.Height/2) * GetScalingFactor());

            var length = (float) (15 * GetScalingFactor());
            var inset = (float)(30 * GetScalingFactor());

            path.MoveTo(startX, startY);
            // Both control points keep the start X, so the curve drops from the tip frame and then
            // bends sideways, ending inset short of the button.
            path.CubicTo(startX, startY, subX, subY, endX - inset, endY);

            canvas.DrawPath(path, paint);

            var arrowPath = new SKPath();


            // This is a filled triangle whose tip is at the button's left edge; with scale 2 its
            // base sits at endX - 60 and spans endY ± 15.
            arrowPath.MoveTo(endX, endY);
            arrowPath.LineTo(endX - inset, endY + length/2.0f);
            arrowPath.LineTo(endX - inset, endY - length/2.0f);
            arrowPath.LineTo(endX, endY);
            canvas.DrawPath(arrowPath, arrowPaint);
        }
        private float GetScalingFactor()
        {
            var guessUsedScale = (float)Device.Info.ScalingFactor;
            return guessUsedScale;
        }
        
    }

    
}
