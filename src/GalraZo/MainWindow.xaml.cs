/*
 * Builds the main window of a desktop tool whose navigation list switches between six tabs:
 * folders, programs, network, file-search filters, device check and settings. Each tab is rebuilt
 * from scratch in code on every visit. A Load method creates a new Page, fills it from the
 * matching Create method and sets it as the frame's content. All visible text comes from the
 * shared Translator, and the window subscribes to its LanguageChanged event so that a language
 * switch rebuilds the window text and the open tab. Buttons launch folders or tools through
 * FileSystemService, and any exception is turned into a localized message box keyed by an
 * operation name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Navigation;
using GalraZo.Services;
using GalraZo.Models;

namespace GalraZo
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Single translator for the window's lifetime; every Get call and every "ru" check on
        /// CurrentLang goes through it, so all rebuilt pages reflect its current language.
        /// </summary>
        private readonly Translator _translator;
        /// <summary>
        /// Points at the libCachedImageData_v2 button of the most recently built folders page; it
        /// is reassigned each time CreateFoldersContent runs.
        /// </summary>
        private Button? _libCachedBtn;

        public MainWindow()
        {
            InitializeComponent();
            // The translator must exist before ApplyLanguageImmediately and LoadFoldersTab run
            // below, because both read strings from it.
            _translator = new Translator();
            _translator.LanguageChanged += OnLanguageChanged;
            ApplyLanguageImmediately();
            // The frame's inner visual tree exists only after it loads, so the template tweaks are
            // deferred to the Loaded event.
            MainFrame.Loaded += (s, e) =>
            {
                // Assumes the frame's first visual child is a Border; clipping it keeps page
                // content from drawing outside the frame's area.
                Border border = (Border)VisualTreeHelper.GetChild(MainFrame, 0);
                border.ClipToBounds = true;

                // Finds the first ScrollViewer inside the frame's template, if any, and lets its
                // vertical bar appear only when the content overflows.
                ScrollViewer? sv = FindVisualChild<ScrollViewer>(border);
                if (sv != null)
                {
                    sv.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                    sv.Padding = new Thickness(0);
                }
            };
            // Shows the folders page at startup whatever the navigation list's selection, so the
            // frame is never empty.
            LoadFoldersTab();
        }

        /// <summary>
        /// Depth-first search of the visual tree. Each child is tested before its own subtree, so
        /// the first match in pre-order wins; returns null when nothing under the parent is of type
        /// T.
        /// </summary>
        private T? FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                // If the child is not a T, the search recurses into it before moving on to the
                // next sibling.
                T? found = child as T ?? FindVisualChild<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Sets the startup texts: window title, navigation labels and sidebar widget texts.
        /// </summary>
        private void ApplyLanguageImmediately()
        {
            Title = _translator.Get("app_title");
            UpdateNavigationPanelImmediately();
            UpdateWidgetText();
        }

        private void UpdateNavigationPanelImmediately()
        {
            // Keys are matched to navigation items by position, so their order must follow the
            // item order of NavPanel.
            string[] keys = { "folders", "programs", "network", "everything", "dma_check", "settings" };

            // Stops at whichever is shorter, the item list or the key array, so extra items keep
            // their XAML text. An item that is not a ListBoxItem is skipped but still uses up its
            // key.
            for (int i = 0; i < NavPanel.Items.Count && i < keys.Length; i++)
            {
                if (NavPanel.Items[i] is ListBoxItem item)
                {
                    // The two leading spaces are part of the label and indent it inside the list
                    // item.
                    item.Content = "  " + _translator.Get(keys[i]);
                }
            }
        }

        /// <summary>
        /// Each control is null-checked before use, so a widget missing from the layout is simply
        /// left alone.
        /// </summary>
        private void UpdateWidgetText()
        {
            if (WidgetText1 != null)
                WidgetText1.Text = _translator.Get("developed_for");

            if (WidgetText2 != null)
                WidgetText2.Text = _translator.Get("official_website");

            if (WebsiteLink != null)
            {
                // Clearing first makes the link text replace the old text rather than append a
                // second run after a language switch.
                WebsiteLink.Inlines.Clear();
                WebsiteLink.Inlines.Add(new Run(_translator.Get("go_to_website")));
            }
        }

        /// <summary>
        /// Handler for the translator's LanguageChanged event, subscribed in the constructor.
        /// </summary>
        private void OnLanguageChanged()
        {
            // The selection is read before the rebuild and written back afterwards, so the
            // navigation list stays on the same tab after the labels change.
            int savedIndex = NavPanel.SelectedIndex;
            
            RefreshInterface();
            
            NavPanel.SelectedIndex = savedIndex;
        }

        /// <summary>
        /// Refreshes the window-level text and then reloads whichever tab is selected, so its
        /// freshly built controls pick up the new language.
        /// </summary>
        private void RefreshInterface()
        {
            Title = _translator.Get("app_title");
            UpdateNavigationPanel();
            UpdateWidgetText();

            // With no selection (-1) only the shared texts are refreshed; indexes above 5 match no
            // case and leave the frame unchanged.
            if (NavPanel.SelectedIndex >= 0)
            {
                // Index-to-tab mapping must stay the same as in NavPanel_SelectionChanged and in
                // the key order of UpdateNavigationPanel.
                switch (NavPanel.SelectedIndex)
                {
                    case 0:
                        LoadFoldersTab();
                        break;
                    case 1:
                        LoadProgramsTab();
                        break;
                    case 2:
                        LoadNetworkTab();
                        break;
                    case 3:
                        LoadEverythingTab();
                        break;
                    case 4:
                        LoadDmaCheckTab();
                        break;
                    case 5:
                        LoadSettingsTab();
                        break;
                }
            }
        }

        /// <summary>
        /// Same positional key-to-item relabelling as UpdateNavigationPanelImmediately, used on
        /// language change.
        /// </summary>
        private void UpdateNavigationPanel()
        {
            string[] keys = { "folders", "programs", "network", "everything", "dma_check", "settings" };

            for (int i = 0; i < NavPanel.Items.Count && i < keys.Length; i++)
            {
                if (NavPanel.Items[i] is ListBoxItem item)
                {
                    item.Content = "  " + _translator.Get(keys[i]);
                }
            }
        }

        /// <summary>
        /// Maps the selected navigation index to its tab loader; each switch builds a brand-new
        /// page.
        /// </summary>
        private void NavPanel_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // -1 means the selection was cleared, and there is no tab to show.
            if (NavPanel.SelectedIndex == -1) return;

            switch (NavPanel.SelectedIndex)
            {
                case 0: LoadFoldersTab(); break;
                case 1: LoadProgramsTab(); break;
                case 2: LoadNetworkTab(); break;
                case 3: LoadEverythingTab(); break;
                case 4: LoadDmaCheckTab(); break;
                case 5: LoadSettingsTab(); break;
            }
        }

        /// <summary>
        /// Opens the sidebar link's URI in the system's default handler.
        /// </summary>
        private void WebsiteLink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            try
            {
                // UseShellExecute is required to open a URL through the shell rather than treating
                // it as an executable path.
                Process.Start(new ProcessStartInfo
                {
                    FileName = e.Uri.AbsoluteUri,
                    UseShellExecute = true
                });
                // Marked handled only on success; on failure the user sees the message box
                // instead.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                // Any language other than "ru" gets the English text; the exception message is
                // appended as is.
                MessageBox.Show(
                    _translator.CurrentLang == "ru" ? $"Ошибка при открытии сайта: {ex.Message}" : $"Error opening website: {ex.Message}",
                    _translator.Get("app_title"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Wraps the folders content in a vertically scrolling viewer on a new page with the shared
        /// dark background colour, then swaps it into the frame.
        /// </summary>
        private void LoadFoldersTab()
        {
            var page = new Page
            {
                Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#252536"))
            };

            var scrollViewer = new ScrollViewer
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                Content = CreateFoldersContent()
            };

            page.Content = scrollViewer;

            MainFrame.Content = page;
        }

        /// <summary>
        /// Builds the quick-access group: a title, then one button per folder action, stacked
        /// vertically.
        /// </summary>
        private UIElement CreateFoldersContent()
        {
            var panel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Vertical, Margin = new Thickness(25) };
            
            var title = new TextBlock 
            { 
                Text = _translator.Get("folders_title"), 
                FontFamily = new FontFamily("Arial"), 
                FontSize = 16, 
                FontWeight = FontWeights.Bold,
                Foreground = Brushes.White,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                Margin = new Thickness(0, 0, 0, 20)
            };
            panel.Children.Add(title);

            var groupBox = new System.Windows.Controls.GroupBox
            {
                Header = _translator.Get("quick_access"),
                Style = (Style)FindResource("GroupBoxStyle")
            };

            var groupPanel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Vertical, Margin = new Thickness(20) };

            // Each entry pairs a button label with its click handler. Most labels are translated,
            // but the libCachedImageData_v2 label is a fixed string, and the code below uses that
            // string to identify its button.
            var buttons = new List<(string, RoutedEventHandler)>
            {
                (_translator.Get("recent"), (s, e) => OpenWithErrorHandling(FileSystemService.OpenRecent, "recent")),
                (_translator.Get("prefetch"), (s, e) => OpenWithErrorHandling(FileSystemService.OpenPrefetch, "prefetch")),
                (_translator.Get("history"), (s, e) => OpenWithErrorHandling(FileSystemService.OpenHistory, "history")),
                ("libCachedImageData_v2", (s, e) => OnLibCachedButtonClick()),
                (_translator.Get("program_files"), (s, e) => OpenWithErrorHandling(FileSystemService.OpenProgramFiles, "program_files")),
                (_translator.Get("appdata"), (s, e) => OpenWithErrorHandling(FileSystemService.OpenAppData, "appdata"))
            };

            foreach (var (content, handler) in buttons)
            {
                var btn = new Button
                {
                    Content = content,
                    Style = (Style)FindResource("MainButtonStyle"),
                    FontFamily = new System.Windows.Media.FontFamily("Arial"),
                    FontSize = 14,
                    Margin = new Thickness(0, 0, 0, 15)
                };
                // The lambdas ignore sender and event args; all they do is run the captured
                // action.
                btn.Click += handler;

                // The button is identified by its label text, so renaming the label would leave
                // _libCachedBtn unset.
                if (content == "libCachedImageData_v2")
                {
                    _libCachedBtn = btn;
                }

                groupPanel.Children.Add(btn);
            }

            // Every button gets a 15-pixel bottom margin, and the last one is reset to zero so
            // that no extra gap sits above the group's bottom edge.
            if (groupPanel.Children.Count > 0)
            {
                if (groupPanel.Children[groupPanel.Children.Count - 1] is Button lastButton)
                {
                    lastButton.Margin = new Thickness(0);
                }
            }

            groupBox.Content = groupPanel;
            panel.Children.Add(groupBox);

            return panel;
        }

        /// <summary>
        /// Opens the libCachedImageData_v2 folder under the current user's temporary directory, but
        /// only after checking that it exists.
        /// </summary>
        private void OnLibCachedButtonClick()
        {
            try
            {
                // Path.GetTempPath returns the per-user temp directory, so the check looks in that
                // user's temp folder.
                string libCachedPath = Path.Combine(Path.GetTempPath(), "libCachedImageData_v2");

                if (!Directory.Exists(libCachedPath))
                {
                    // When the folder is absent an information box is shown and the method returns
                    // without calling FileSystemService.
                    MessageBox.Show("Папка libCachedImageData_v2 не найдена!", "GalraZo", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                FileSystemService.OpenLibCached();
            }
            catch (Exception ex)
            {
                // "libCached" is the key that both operation-name tables translate for this
                // folder.
                ShowErrorMessage("libCached", ex.Message);
            }
        }

        /// <summary>
        /// Runs a parameterless action and turns any exception into a localized error box. The
        /// operation key only chooses the wording and does not change what runs.
        /// </summary>
        private void OpenWithErrorHandling(Action action, string operation)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                ShowErrorMessage(operation, ex.Message);
            }
        }

        /// <summary>
        /// Composes "Error opening &lt;name&gt;: &lt;details&gt;" in Russian when the current
        /// language is "ru" and in English otherwise. For example, "prefetch" in English gives
        /// "Error opening Prefetch folder: " followed by the exception text.
        /// </summary>
        private void ShowErrorMessage(string operation, string errorDetails)
        {
            string message;
            if (_translator.CurrentLang == "ru")
            {
                message = $"Ошибка при открытии {GetRussianOperationName(operation)}: {errorDetails}";
            }
            else
            {
                message = $"Error opening {GetEnglishOperationName(operation)}: {errorDetails}";
            }

            MessageBox.Show(
                message,
                _translator.Get("app_title"),
                MessageBoxButton.OK,
                MessageBoxImage.Error);
        }

        /// <summary>
        /// Russian display names for operation keys. An unknown key falls through to the key
        /// itself, so the message still shows something readable.
        /// </summary>
        private string GetRussianOperationName(string operation)
        {
            switch (operation)
            {
                case "recent": return "недавних файлов";
                case "prefetch": return "папки Prefetch";
                case "history": return "истории";
                case "libCached": return "libCachedImageData_v2";
                case "program_files": return "Program Files";
                case "appdata": return "AppData";
                case "network": return "сетевых настроек";
                case "device_manager": return "диспетчера устройств";
                case "everything": return "Everything";
                case "lastactivityview": return "LastActivityView";
                case "shellbag": return "ShellBag Analyzer";
                case "executedprograms": return "ExecutedProgramsList";
                case "browserdownloads": return "BrowserDownloadsView";
                case "usbdeview": return "USBDeview";
                case "systeminformer": return "System Informer";
                default: return operation;
            }
        }

        /// <summary>
        /// English counterpart of GetRussianOperationName. Both tables must list the same keys as
        /// the call sites' second arguments.
        /// </summary>
        private string GetEnglishOperationName(string operation)
        {
            switch (operation)
            {
                case "recent": return "recent files";
                case "prefetch": return "Prefetch folder";
                case "history": return "history";
                case "libCached": return "libCachedImageData_v2";
                case "program_files": return "Program Files";
                case "appdata": return "AppData";
                case "network": return "network settings";
                case "device_manager": return "device manager";
                case "everything": return "Everything";
                case "lastactivityview": return "LastActivityView";
                case "shellbag": return "ShellBag Analyzer";
                case "executedprograms": return "ExecutedProgramsList";
                case "browserdownloads": return "BrowserDownloadsView";
                case "usbdeview": return "USBDeview";
                case "systeminformer": return "System Informer";
                default: return operation;
            }
        }

        /// <summary>
        /// Same page-plus-scroll-viewer pattern as LoadFoldersTab, filled with the tool launcher
        /// groups.
        /// </summary>
        private void LoadProgramsTab()
        {
            var page = new Page 
            { 
                Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#252536")) 
            };
            
            var scrollViewer = new ScrollViewer
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                Content = CreateProgramsContent()
            };
            
            page.Content = scrollViewer;
            
            MainFrame.Content = page;
        }

        /// <summary>
        /// Lays out four group boxes in two equal columns: two groups on the left and two on the
        /// right.
        /// </summary>
        private UIElement CreateProgramsContent()
        {
            var panel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Vertical, Margin = new Thickness(25) };

            var title = new TextBlock
            {
                Text = _translator.Get("programs_title"),
                FontFamily = new FontFamily("Arial"),
                FontSize = 16,
                FontWeight = FontWeights.Bold,
                Foreground = Brushes.White,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                Margin = new Thickness(0, 0, 0, 20)
            };
            panel.Children.Add(title);

            // ColumnDefinitions with no width default to one star each, so both columns share the
            // width equally.
            var grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.Margin = new Thickness(0, 0, 0, 0);

            // The 10-pixel inner margins of the left and right panels add up to a 20-pixel gap
            // between the columns.
            var leftPanel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Vertical, Margin = new Thickness(0, 0, 10, 0) };

            // The 20-pixel bottom margin on the first group of each column separates it from the
            // group below.
            var analyticalBox = new System.Windows.Controls.GroupBox
            {
                Header = _translator.Get("analytical_programs"),
                Style = (Style)FindResource("GroupBoxStyle"),
                Margin = new Thickness(0, 0, 0, 20)
            };

            var analyticalPanel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Vertical, Margin = new Thickness(20) };
            
            // Tool names are shown untranslated; only the group headers go through the translator.
            var analyticalButtons = new List<(string, RoutedEventHandler)>
            {
                ("Everything", (s, e) => OpenWithErrorHandling(FileSystemService.OpenEverything, "everything")),
                ("LastActivityView", (s, e) => OpenWithErrorHandling(FileSystemService.OpenLastActivityView, "lastactivityview")),
                ("ShellBag Analyzer", (s, e) => OpenWithErrorHandling(FileSystemService.OpenShellBagAnalyzer, "shellbag")),
                ("ExecutedProgramsList", (s, e) => OpenWithErrorHandling(FileSystemService.OpenExecutedProgramsList, "executedprograms"))
            };

            foreach (var (content, handler) in analyticalButtons)
            {
                var btn = new Button
                {
                    Content = content,
                    Style = (Style)FindResource("MainButtonStyle"),
                    FontFamily = new System.Windows.Media.FontFamily("Arial"),
                    FontSize = 14,
                    Margin = new Thickness(0, 0, 0, 15)
                };
                btn.Click += handler;
                analyticalPanel.Children.Add(btn);
            }

            // As in the folders tab, the last button's bottom margin is removed to even out the
            // group's padding.
            if (analyticalPanel.Children.Count > 0)
            {
                if (analyticalPanel.Children[analyticalPanel.Children.Count - 1] is Button lastButton)
                {
                    lastButton.Margin = new Thickness(0);
                }
            }

            analyticalBox.Content = analyticalPanel;
            leftPanel.Children.Add(analyticalBox);
            
            var systemBox = new System.Windows.Controls.GroupBox
            {
                Header = _translator.Get("system_analysis"),
                Style = (Style)FindResource("GroupBoxStyle")
            };
            
            var systemPanel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Vertical, Margin = new Thickness(20) };
            
            // Single-button groups are built one by one, with no margin to trim.
            var systemInformerBtn = new Button
            {
                Content = "System Informer",
                Style = (Style)FindResource("MainButtonStyle"),
                FontFamily = new System.Windows.Media.FontFamily("Arial"),
                FontSize = 14
            };
            systemInformerBtn.Click += (s, e) => OpenWithErrorHandling(FileSystemService.OpenSystemInformer, "systeminformer");
            systemPanel.Children.Add(systemInformerBtn);
            
            systemBox.Content = systemPanel;
            leftPanel.Children.Add(systemBox);
            
            // Grid.SetColumn is an attached property, so it can be set before or after the panel
            // is added to the grid.
            Grid.SetColumn(leftPanel, 0);
            grid.Children.Add(leftPanel);
            
            var rightPanel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Vertical, Margin = new Thickness(10, 0, 0, 0) };
            
            var browserBox = new System.Windows.Controls.GroupBox
            {
                Header = _translator.Get("browser_analysis"),
                Style = (Style)FindResource("GroupBoxStyle"),
                Margin = new Thickness(0, 0, 0, 20)
            };

            var browserPanel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Vertical, Margin = new Thickness(20) };
            
            var browserBtn = new Button
            {
                Content = "BrowserDownloadsView",
                Style = (Style)FindResource("MainButtonStyle"),
                FontFamily = new System.Windows.Media.FontFamily("Arial"),
                FontSize = 14
            };
            browserBtn.Click += (s, e) => OpenWithErrorHandling(FileSystemService.OpenBrowserDownloadsView, "browserdownloads");
            browserPanel.Children.Add(browserBtn);
            
            browserBox.Content = browserPanel;
            rightPanel.Children.Add(browserBox);
            
            var externalBox = new System.Windows.Controls.GroupBox
            {
                Header = _translator.Get("external_devices"),
                Style = (Style)FindResource("GroupBoxStyle")
            };

            var externalPanel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Vertical, Margin = new Thickness(20) };
            
            var usbBtn = new Button
            {
                Content = "USBDeview",
                Style = (Style)FindResource("MainButtonStyle"),
                FontFamily = new System.Windows.Media.FontFamily("Arial"),
                FontSize = 14
            };
            usbBtn.Click += (s, e) => OpenWithErrorHandling(FileSystemService.OpenUSBDeview, "usbdeview");
            externalPanel.Children.Add(usbBtn);

            externalBox.Content = externalPanel;
            rightPanel.Children.Add(externalBox);
            
            Grid.SetColumn(rightPanel, 1);
            grid.Children.Add(rightPanel);
            
            panel.Children.Add(grid);

            return panel;
        }

        /// <summary>
        /// Unlike most tabs, the network content is set directly as the page content with no
        /// ScrollViewer, so it does not scroll.
        /// </summary>
        private void LoadNetworkTab()
        {
            var page = new Page
            {
                Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#252536"))
            };
            
            page.Content = CreateNetworkContent();
            
            MainFrame.Content = page;
        }

        /// <summary>
        /// One group with a single button that opens the network settings through FileSystemService
        /// under the "network" error key.
        /// </summary>
        private UIElement CreateNetworkContent()
        {
            var panel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Vertical, Margin = new Thickness(25) };

            var title = new TextBlock
            {
                Text = _translator.Get("network_title"),
                FontFamily = new FontFamily("Arial"),
                FontSize = 16,
                FontWeight = FontWeights.Bold,
                Foreground = Brushes.White,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                Margin = new Thickness(0, 0, 0, 20)
            };
            panel.Children.Add(title);

            var groupBox = new System.Windows.Controls.GroupBox
            {
                Header = _translator.Get("network"),
                Style = (Style)FindResource("GroupBoxStyle")
            };
            
            var groupPanel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Vertical, Margin = new Thickness(20) };
            
            var openBtn = new Button
            {
                Content = _translator.Get("open_network"),
                Style = (Style)FindResource("MainButtonStyle"),
                FontFamily = new System.Windows.Media.FontFamily("Arial"),
                FontSize = 14
            };
            openBtn.Click += (s, e) => OpenWithErrorHandling(FileSystemService.OpenNetworkSettings, "network");
            groupPanel.Children.Add(openBtn);
            
            groupBox.Content = groupPanel;
            panel.Children.Add(groupBox);

            return panel;
        }

        /// <summary>
        /// Wraps the filter sections in a viewer that scrolls vertically only; with horizontal
        /// scrolling disabled, content is given the viewer's width instead of unlimited width.
        /// </summary>
        private void LoadEverythingTab()
        {
            var page = new Page 
            { 
                Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#252536")) 
            };
            
            var scrollViewer = new ScrollViewer
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
                Content = CreateEverythingContent()
            };
            
            page.Content = scrollViewer;
            
            MainFrame.Content = page;
        }

        /// <summary>
        /// Builds a stack of copyable filter strings, six sections in all, separated by 15-pixel
        /// spacer borders.
        /// </summary>
        private UIElement CreateEverythingContent()
        {
            var panel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Vertical, Margin = new Thickness(25) };

            var title = new TextBlock
            {
                Text = _translator.Get("everything_title"),
                FontFamily = new FontFamily("Arial"),
                FontSize = 16,
                FontWeight = FontWeights.Bold,
                Foreground = Brushes.White,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                Margin = new Thickness(0, 0, 0, 20)
            };
            panel.Children.Add(title);

            var filtersPanel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Vertical };

            // Each filter string joins its terms with " | ", and the copy button puts the whole
            // string on the clipboard unchanged.
            var cheatNamesBlock = CreateFilterSection(
                _translator.Get("cheat_names"),
                _translator.Get("filters"),
                "INTERIUM | Xone | Midnight | MUTINY | Yeahnot | VRedux | FURIOS | Avira | Neverlose | ESPdX | BoBerHook | Legendware | EGHack | HAUNTEDPROJECT | PhoenixHack | OneByteRadar | Skinchanger | NAIM | EZinjector | Reborn | OneByteWallHack | Keter | Annihilation | Sapphire | Osiris | Multihack | ExtrimHack | Shark | RHcheats | FREEQN | Aqua | Pphud | hack | cheat | чит | KlarWare | Aimware | Skeet | gamesense | Aurora | SpirtHack | Fatality | OneTap | ev0lve | Bhop | BunnyHop | ExLoader | R8 | freeqn | imgui.ini | CSGhost | luno | AIRFLOW | Primordial | Angelrose | ClemExternal | EzCS | rawetrip | interception | EzGlobal | Apasia_steam | iLikeFeet | Demotion | Nullhooks | Elysion | BotLucky | ProjectAspire | Aimfuck | Arbeitsamthook | Crux.exe | Wenis | Supreme | Injector | aimbot.exe | Menthol | Zenox | iXternal | leito | Dispose | BetterGo | Reversive | Astrox | Monolith | KAMIDERE | ExtrimLoader | Untery | JesterEngine | Solutions | MadLoader | size:18426kb | AlisaAlis | SelectFire | Victoria | Desolver | Iniuria | Doras | EzGlobal | Zapped | NinjaWare | BetterGo | RyzeXTR | Menthol | Sector | Dork | Maze | Singlelady | Terrority | Mirium | Hydrawebz | OXIDE | Azrah | Alphen | kaban | Euclid"
            );
            filtersPanel.Children.Add(cheatNamesBlock);

            // An empty Border with a fixed height works as a vertical spacer between sections.
            filtersPanel.Children.Add(new System.Windows.Controls.Border { Height = 15 });

            // Several sections share the "filters" subtitle key, so only their titles tell them
            // apart.
            var cheatTermsBlock = CreateFilterSection(
                _translator.Get("cheat_terms"),
                _translator.Get("general_filters"),
                "injector | hack | hax | aim | wall | huge | .amc | macro | auto | cheat | prefetch | loader | corner | esp | p7hook"
            );
            filtersPanel.Children.Add(cheatTermsBlock);

            filtersPanel.Children.Add(new System.Windows.Controls.Border { Height = 15 });

            var configsBlock = CreateFilterSection(
                _translator.Get("configs_extensions"),
                _translator.Get("extensions"),
                ".pw | .cfg | .ini | .ahk | .amc | Rage.cfg | d1gital.pw | Anyx | nixware.cc | Kaban.exe | Demonside.us"
            );
            filtersPanel.Children.Add(configsBlock);

            filtersPanel.Children.Add(new System.Windows.Controls.Border { Height = 15 });

            var archivesBlock = CreateFilterSection(
                _translator.Get("archive_formats"),
                _translator.Get("archives"),
                ".zip | .rar | .7z"
            );
            filtersPanel.Children.Add(archivesBlock);

            filtersPanel.Children.Add(new System.Windows.Controls.Border { Height = 15 });

            var exeBlock = CreateFilterSection(
                _translator.Get("exe_files"),
                _translator.Get("filters"),
                ".exe"
            );
            filtersPanel.Children.Add(exeBlock);

            filtersPanel.Children.Add(new System.Windows.Controls.Border { Height = 15 });

            var dllBlock = CreateFilterSection(
                _translator.Get("dll_files"),
                _translator.Get("filters"),
                ".dll"
            );
            filtersPanel.Children.Add(dllBlock);

            panel.Children.Add(filtersPanel);

            return panel;
        }

        /// <summary>
        /// Builds one filter section: a bold title, then a styled box holding a header row
        /// (subtitle plus copy button) and a read-only text box showing the same string that the
        /// button copies.
        /// </summary>
        private UIElement CreateFilterSection(string title, string subtitle, string content)
        {
            var mainPanel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Vertical };

            var titleText = new TextBlock
            {
                Text = title,
                FontSize = 14,
                FontWeight = FontWeights.Bold,
                Foreground = Brushes.White,
                Margin = new Thickness(0, 0, 0, 5)
            };
            mainPanel.Children.Add(titleText);

            var filterBox = new Border
            {
                Style = (Style)FindResource("FilterBoxStyle")
            };

            var contentPanel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Vertical };

            var headerGrid = new Grid();
            // A star column for the subtitle and an auto column for the button push the copy
            // button to the right edge.
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            headerGrid.Margin = new Thickness(0, 0, 0, 8);

            var subtitleText = new TextBlock
            {
                Text = subtitle,
                FontWeight = FontWeights.Bold,
                FontSize = 12,
                Foreground = Brushes.White,
                VerticalAlignment = System.Windows.VerticalAlignment.Center
            };
            Grid.SetColumn(subtitleText, 0);
            headerGrid.Children.Add(subtitleText);

            var copyBtn = new Button
            {
                Content = _translator.Get("copy"),
                Style = (Style)FindResource("CopyButtonStyle")
            };
            // The handler captures the content parameter, so each section copies its own string.
            // Clipboard access can throw, and any exception becomes a localized error box rather
            // than crashing the app.
            copyBtn.Click += (s, e) =>
            {
                try
                {
                    Clipboard.SetText(content);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(
                        _translator.CurrentLang == "ru" ? $"Ошибка при копировании: {ex.Message}" : $"Error copying to clipboard: {ex.Message}",
                        _translator.Get("app_title"),
                        MessageBoxButton.OK,
                        MessageBoxImage.Error);
                }
            };
            Grid.SetColumn(copyBtn, 1);
            headerGrid.Children.Add(copyBtn);

            contentPanel.Children.Add(headerGrid);

            var textBox = new System.Windows.Controls.TextBox
            {
                Text = content,
                Style = (Style)FindResource("ReadOnlyTextBoxStyle"),
                Height = content.Length < 100 ? 60 : 120,
                Background = new SolidColorBrush(Color.FromArgb(38, 255, 255, 255)),
                Padding = new Thickness(8)
            };
            contentPanel.Children.Add(textBox);

            filterBox.Child = contentPanel;
            mainPanel.Children.Add(filterBox);

            return mainPanel;
        }

        /// <summary>
        /// Same vertical-only scrolling page as LoadEverythingTab, filled with the device-check
        /// content.
        /// </summary>
        private void LoadDmaCheckTab()
        {
            var page = new Page 
            { 
                Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#252536")) 
            };
            
            var scrollViewer = new ScrollViewer
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
                Content = CreateDmaCheckContent()
            };
            
            page.Content = scrollViewer;
            
            MainFrame.Content = page;
        }

        /// <summary>
        /// Builds a warning headline, a button that opens the device manager, and three read-only
        /// text sections whose texts all come from the translator.
        /// </summary>
        private UIElement CreateDmaCheckContent()
        {
            var panel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Vertical, Margin = new Thickness(25) };

            var title = new TextBlock
            {
                Text = _translator.Get("dma_check_title"),
                FontFamily = new FontFamily("Arial"),
                FontSize = 16,
                FontWeight = FontWeights.Bold,
                Foreground = Brushes.White,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                Margin = new Thickness(0, 0, 0, 20)
            };
            panel.Children.Add(title);

            var content = new StackPanel { Orientation = System.Windows.Controls.Orientation.Vertical };

            // Wrapping with centered alignment lets a long translated warning break over several
            // lines inside the column.
            var warning = new TextBlock
            {
                Text = _translator.Get("dma_warning"),
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                Foreground = Brushes.White,
                FontWeight = FontWeights.Bold,
                FontSize = 22,
                Padding = new Thickness(20),
                TextAlignment = TextAlignment.Center,
                TextWrapping = TextWrapping.Wrap,
                Margin = new Thickness(0, 0, 0, 15)
            };
            content.Children.Add(warning);

            var deviceManagerBtn = new Button
            {
                Content = _translator.Get("open_device_manager"),
                Style = (Style)FindResource("MainButtonStyle"),
                FontFamily = new System.Windows.Media.FontFamily("Arial"),
                FontSize = 14,
                Height = 60,
                Margin = new Thickness(0, 0, 0, 15)
            };
            deviceManagerBtn.Click += (s, e) => OpenWithErrorHandling(FileSystemService.OpenDeviceManager, "device_manager");
            content.Children.Add(deviceManagerBtn);

            // The third argument is a fixed pixel height for each section's text box: 80, 60 and
            // 180.
            var suspiciousBox = CreateTextSection(
                _translator.Get("suspicious_devices"),
                _translator.Get("dma_devices_content"),
                80
            );
            content.Children.Add(suspiciousBox);

            content.Children.Add(new System.Windows.Controls.Border { Height = 15 });

            var keywordsBox = CreateTextSection(
                _translator.Get("suspicious_keywords"),
                _translator.Get("dma_keywords_content"),
                60
            );
            content.Children.Add(keywordsBox);

            content.Children.Add(new System.Windows.Controls.Border { Height = 15 });

            var instructionsBox = CreateTextSection(
                _translator.Get("dma_instructions"),
                _translator.Get("dma_instructions_content"),
                180
            );
            content.Children.Add(instructionsBox);

            panel.Children.Add(content);

            return panel;
        }

        /// <summary>
        /// Builds a titled read-only text box with a transparent background and thin border. Its
        /// height is taken as given from the caller, and longer text is not resized to fit.
        /// </summary>
        private UIElement CreateTextSection(string title, string content, int height)
        {
            var mainPanel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Vertical };

            var titleText = new TextBlock
            {
                Text = title,
                FontSize = 15,
                FontWeight = FontWeights.Bold,
                Foreground = Brushes.White,
                Padding = new Thickness(0, 5, 0, 5),
                Margin = new Thickness(0, 0, 0, 5)
            };
            mainPanel.Children.Add(titleText);

            var textBox = new System.Windows.Controls.TextBox
            {
                Text = content,
                Style = (Style)FindResource("ReadOnlyTextBoxStyle"),
                Height = height,
                Background = Brushes.Transparent,
                BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#444466")),
                BorderThickness = new Thickness(1),
                Padding = new Thickness(8)
            };
            mainPanel.Children.Add(textBox);

            return mainPanel;
        }

        /// <summary>
        /// The settings page has no ScrollViewer, so its content is placed directly on the page.
        /// </summary>
        private void LoadSettingsTab()
        {
            var page = new Page{Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#252536"))};
            page.Content = CreateSettingsContent();
            MainFrame.Content = page;
        }

        /// <summary>
        /// Builds the language group: a prompt, one radio button per supported language and a grey
        /// line showing the system language.
        /// </summary>
        private UIElement CreateSettingsContent()
        {
            var panel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Vertical, Margin = new Thickness(25) };

            var title = new TextBlock
            {
                Text = _translator.Get("settings"),
                FontFamily = new FontFamily("Arial"),
                FontSize = 16,
                FontWeight = FontWeights.Bold,
                Foreground = Brushes.White,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                Margin = new Thickness(0, 0, 0, 20)
            };
            panel.Children.Add(title);

            var languageBox = new System.Windows.Controls.GroupBox {Header = _translator.Get("language_settings"),Style = (Style)FindResource("GroupBoxStyle")};
            var languagePanel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Vertical, Margin = new Thickness(20) };

            var languageLabel = new TextBlock
            {
                Text = _translator.Get("select_language"),
                FontSize = 12,
                Foreground = Brushes.White,
                Margin = new Thickness(0, 0, 0, 15)
            };
            languagePanel.Children.Add(languageLabel);

            // IsChecked is set in the initializer before the Checked handler is attached, so
            // building the page does not call SetLanguage. If CurrentLang is neither "ru" nor
            // "en", neither button starts checked.
            var ruRadio = new System.Windows.Controls.RadioButton
            {
                Content = _translator.Get("russian"),
                IsChecked = _translator.CurrentLang == "ru",
                Style = (Style)FindResource("RadioButtonStyle"),
                Margin = new Thickness(0, 0, 0, 5)
            };
            // Checking a button calls SetLanguage. The window's rebuild runs through
            // OnLanguageChanged, which the constructor wired to the translator's LanguageChanged
            // event.
            ruRadio.Checked += (s, e) => _translator.SetLanguage("ru");
            languagePanel.Children.Add(ruRadio);

            // Without a GroupName, WPF groups radio buttons that share a parent panel, so checking
            // one unchecks the other.
            var enRadio = new System.Windows.Controls.RadioButton
            {
                Content = _translator.Get("english"),
                IsChecked = _translator.CurrentLang == "en",
                Style = (Style)FindResource("RadioButtonStyle"),
                Margin = new Thickness(0, 0, 0, 15)
            };
            enRadio.Checked += (s, e) => _translator.SetLanguage("en");
            languagePanel.Children.Add(enRadio);

            // Combines the translated label with the translator's SystemLanguageFull value, for
            // example "label: value".
            var systemLanguage = new TextBlock
            {
                Text = $"{_translator.Get("system_language")}: {_translator.SystemLanguageFull}",
                FontSize = 11,
                Foreground = Brushes.Gray,
                Margin = new Thickness(0, 10, 0, 0)
            };
            languagePanel.Children.Add(systemLanguage);

            languageBox.Content = languagePanel;
            panel.Children.Add(languageBox);

            return panel;
        }
    }
}
