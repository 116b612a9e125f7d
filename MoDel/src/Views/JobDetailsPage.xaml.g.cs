namespace MoDel.Views {
    using System.Collections.Generic;
    using MoDel.Localization;
    using MoDel.UI.Controls;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;

    public partial class JobDetailsPage : ContentPageBase {

        private sealed partial class DocumentTemplateLoader {

            internal object LoadDataTemplate() {
                var frame = new Forms9Patch.Frame();
                var grid = new Grid();
                NameScope.SetNameScope(frame, new NameScope());
                frame.SetValue(View.MarginProperty, new Thickness(2, 1, 2, 1));
                frame.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(15, 10, 15, 10));
                ((Forms9Patch.ContentView)frame).BackgroundColor = (Color)GetStaticResource("LightColor");
                frame.SetValue(Forms9Patch.ContentView.BorderRadiusProperty, 15f);
                frame.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsEnabled"));
                frame.SetValue(View.VerticalOptionsProperty, LayoutOptions.Start);

                grid.HorizontalOptions = LayoutOptions.FillAndExpand;
                grid.RowSpacing = 0d;
                grid.VerticalOptions = LayoutOptions.Start;
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                var titleLabel = new Label();
                Grid.SetRow(titleLabel, 0);
                Grid.SetColumn(titleLabel, 0);
                Grid.SetColumnSpan(titleLabel, 2);
                titleLabel.FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                titleLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
                titleLabel.SetBinding(Label.TextProperty, new Binding("Title"));
                titleLabel.TextColor = (Color)GetStaticResource("DarkTextColor");
                titleLabel.VerticalTextAlignment = TextAlignment.Center;
                var titleDisabledTrigger = new DataTrigger(typeof(Label)) { Binding = new Binding("IsEnabled"), Value = "False" };
                titleDisabledTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = GetStaticResource("DisabledControlColor") });
                titleLabel.Triggers.Add(titleDisabledTrigger);
                grid.Children.Add(titleLabel);

                var statusLabel = new Label();
                Grid.SetRow(statusLabel, 1);
                Grid.SetColumn(statusLabel, 0);
                statusLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                statusLabel.HorizontalOptions = LayoutOptions.Start;
                statusLabel.SetBinding(Label.TextProperty, new Binding("StatusText"));
                statusLabel.TextColor = (Color)GetStaticResource("DarkTextColor");
                var statusErrorTrigger = new DataTrigger(typeof(Label)) { Binding = new Binding("IsErrorStatus"), Value = "True" };
                statusErrorTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = GetStaticResource("ErrorTextColorRed") });
                statusLabel.Triggers.Add(statusErrorTrigger);
                var statusDisabledTrigger = new DataTrigger(typeof(Label)) { Binding = new Binding("IsEnabled"), Value = "False" };
                statusDisabledTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = GetStaticResource("DisabledControlColor") });
                statusLabel.Triggers.Add(statusDisabledTrigger);
                grid.Children.Add(statusLabel);

                var uploadProgressLabel = new Label();
                Grid.SetRow(uploadProgressLabel, 1);
                Grid.SetColumn(uploadProgressLabel, 1);
                Grid.SetColumnSpan(uploadProgressLabel, 2);
                uploadProgressLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                uploadProgressLabel.HorizontalOptions = LayoutOptions.End;
                uploadProgressLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ArePicturesUploading"));
                uploadProgressLabel.SetBinding(Label.TextProperty, new Binding("UploadingPicturesProgress"));
                uploadProgressLabel.TextColor = (Color)GetStaticResource("DarkTextColor");
                uploadProgressLabel.VerticalOptions = LayoutOptions.Center;
                grid.Children.Add(uploadProgressLabel);

                var failedActionsLayout = new StackLayout();
                Grid.SetRow(failedActionsLayout, 1);
                Grid.SetColumn(failedActionsLayout, 0);
                Grid.SetColumnSpan(failedActionsLayout, 2);
                failedActionsLayout.HorizontalOptions = LayoutOptions.End;
                failedActionsLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsFailedStatus"));
                failedActionsLayout.Orientation = StackOrientation.Horizontal;
                failedActionsLayout.VerticalOptions = LayoutOptions.Center;

                var retryButton = new ButtonEx();
                retryButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.RetrySubmissionCommand", source: FindInNameScopes("RootContext")));
                retryButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
                retryButton.Style = (Style)GetStaticResource("SmallButtonStyle");
                retryButton.Text = (string)new TranslateExtension { Text = "v4_retry" }.ProvideValue(null);
                failedActionsLayout.Children.Add(retryButton);

                var diagnosticsButton = new ButtonEx();
                diagnosticsButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.SendDiagnosticsCommand", source: FindInNameScopes("RootContext")));
                diagnosticsButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
                diagnosticsButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsDiagnosticsButtonVisible"));
                diagnosticsButton.Style = (Style)GetStaticResource("SmallButtonStyle");
                diagnosticsButton.Text = (string)new TranslateExtension { Text = "diagnostics" }.ProvideValue(null);
                failedActionsLayout.Children.Add(diagnosticsButton);

                var diagnosticsSentLabel = new Label();
                diagnosticsSentLabel.Margin = new Thickness(20, 0, 0, 0);
                diagnosticsSentLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                diagnosticsSentLabel.HorizontalOptions = LayoutOptions.Start;
                diagnosticsSentLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsDiagnosticsButtonVisible", converter: (IValueConverter)GetStaticResource("InvertedBoolConverter")));
                diagnosticsSentLabel.Text = (string)new TranslateExtension { Text = "v4_diagnostics_sent" }.ProvideValue(null);
                diagnosticsSentLabel.TextColor = (Color)GetStaticResource("DarkTextColor");
                diagnosticsSentLabel.VerticalTextAlignment = TextAlignment.Center;
                failedActionsLayout.Children.Add(diagnosticsSentLabel);
                grid.Children.Add(failedActionsLayout);

                var documentsImage = new Image();
                Grid.SetRow(documentsImage, 0);
                Grid.SetColumn(documentsImage, 2);
                documentsImage.HorizontalOptions = LayoutOptions.End;
                documentsImage.Source = ImageSource.FromFile("documents.png");
                documentsImage.VerticalOptions = LayoutOptions.Center;
                grid.Children.Add(documentsImage);

                frame.SetValue(Forms9Patch.ContentView.ContentProperty, grid);
                return frame;
            }

            private object GetStaticResource(string key) {
                foreach (var value in parentValues) {
                    if (value is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var resource))
                        return resource;
                }
                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var applicationResource))
                    return applicationResource;
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }

            private object FindInNameScopes(string name) {
                foreach (var value in parentValues) {
                    if (value is BindableObject bindable) {
                        var found = NameScope.GetNameScope(bindable)?.FindByName(name);
                        if (found != null)
                            return found;
                    }
                }
                throw new KeyNotFoundException($"Cannot find the object referenced by {name}");
            }
        }
    }
}
