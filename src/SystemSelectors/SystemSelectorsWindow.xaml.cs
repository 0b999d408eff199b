/*
 * Hosts two views, shows one at a time according to the view model's Mode, and keeps the tab
 * buttons, login area and a code-built context menu in step with view model state. The constructor
 * fills both content hosts from factories, attaches mouse and click handlers, and builds the menu.
 * When DataContext changes, the property-change handlers move from the old view model (and its
 * FentedorSelectViewModel) to the new one, the menu receives the new context, and the mode and
 * login visuals are refreshed. Mode and IsLoggedIn notifications lead to the same refresh methods,
 * while mouse events only pick a new button image.
 */
using Fentedor.Revit.ComponentModel;
using Fentedor.Revit.Composition;
using Fentedor.Revit.SystemSelectors.ViewModels;
using Fentedor.Revit.SystemSelectors.Views;
using Fentedor.Revit.Windows.Input;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;

namespace Fentedor.Revit.SystemSelectors;

/// <summary>
/// Interaction logic for SystemSelectorsWindow.xaml
/// </summary>
public partial class SystemSelectorsWindow : Window
{
    /// <summary>
    /// Opened and closed from MenuButton; OnMenuButtonClick and OnMainMenuClosed keep its IsOpen in
    /// step with the button's IsChecked.
    /// </summary>
    private readonly ContextMenu mainMenu;
    /// <summary>
    /// First menu entry, whose header and command are swapped by UpdateLoginOrOutMenuItem as the
    /// login state changes.
    /// </summary>
    private readonly MenuItem signInOrOutMenuItem;

    /// <summary>
    /// Only loads the XAML: the hosts stay empty, no handlers are attached and both menu fields
    /// stay null.
    /// </summary>
    public SystemSelectorsWindow()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Chains to this() so the named XAML elements exist before they are used. A null factory
    /// throws ArgumentNullException, and so does a factory that returns null, because ?? applies to
    /// the Create result.
    /// </summary>
    public SystemSelectorsWindow(IFactory<SystemSelectorsView> systemSelectorsViewFactory,
        IFactory<FentedorSelectView> fentedorSelectViewFactory) : this()
    {
        this.SystemSelectorsContentHost.Content = systemSelectorsViewFactory?.Create() ??
                                                  throw new ArgumentNullException(nameof(systemSelectorsViewFactory));
        this.FentedorSelectContentHost.Content = fentedorSelectViewFactory?.Create() ??
                                               throw new ArgumentNullException(nameof(fentedorSelectViewFactory));
        this.DataContextChanged += this.OnDataContextChanged;
        this.FentedorSelectButton.MouseEnter += this.OnFentedorSelectButtonMouseEnter;
        this.FentedorSelectButton.MouseLeave += this.OnFentedorSelectButtonMouseLeave;
        // Passing true for handledEventsToo matters because a Button marks mouse presses handled
        // for its own click logic, so a plain += subscription would miss them and the pressed
        // image would never show.
        this.FentedorSelectButton.AddHandler(MouseDownEvent, (MouseButtonEventHandler)this.OnFentedorSelectButtonMouseDown, true);
        this.FentedorSelectButton.AddHandler(MouseUpEvent, (MouseButtonEventHandler)this.OnFentedorSelectButtonMouseUp, true);
        this.LoginButton.MouseEnter += this.OnLoginButtonMouseEnter;
        this.LoginButton.MouseLeave += this.OnLoginButtonMouseLeave;
        this.LoginButton.AddHandler(MouseDownEvent, (MouseButtonEventHandler)this.OnLoginButtonMouseDown, true);
        this.LoginButton.AddHandler(MouseUpEvent, (MouseButtonEventHandler)this.OnLoginButtonMouseUp, true);
        // The click only starts a login while logged out; see OnLoginButtonClick.
        this.LoginButton.Click += this.OnLoginButtonClick;
        
        // The ContextMenu is built in code, not XAML. It has no logical parent and does not inherit
        // the placement target's DataContext, so OnDataContextChanged hands it the window's view
        // model. The command bindings below rely on that to reach it.
        this.mainMenu = new ContextMenu { PlacementTarget = this.MenuButton, Placement = PlacementMode.Left };
        // The header and command are filled in later, once a view model is present.
        this.signInOrOutMenuItem = new MenuItem();
        this.mainMenu.Items.Add(this.signInOrOutMenuItem);
        this.mainMenu.Items.Add(new Separator());
        var checkForUpdatesMenuItem = new MenuItem { Header = "Check for updates" };
        // The binding path resolves against the menu's own DataContext, so it only works after
        // OnDataContextChanged assigns it.
        checkForUpdatesMenuItem.SetBinding(MenuItem.CommandProperty, nameof(SystemSelectorsWindowViewModel.CheckForUpdatesCommand));
        this.mainMenu.Items.Add(checkForUpdatesMenuItem);
        this.mainMenu.Items.Add(new Separator());
        var aboutMenuItem = new MenuItem { Header = "About" };
        aboutMenuItem.SetBinding(MenuItem.CommandProperty, nameof(SystemSelectorsWindowViewModel.AboutCommand));
        this.mainMenu.Items.Add(aboutMenuItem);
        // Closing the menu by clicking elsewhere must uncheck MenuButton, otherwise the next click
        // would uncheck it without opening the menu.
        this.mainMenu.Closed += this.OnMainMenuClosed;
        this.MenuButton.Click += this.OnMenuButtonClick;
    }

    /// <summary>
    /// Precedence is pressed, then hover, then Select mode, then the default. In Select mode with
    /// the mouse away this gives the accent image, and while the button is held down it gives the
    /// dark accent image whatever the mode.
    /// </summary>
    private string GetFentedorSelectButtonImageResourceName()
    {
        if (this.FentedorSelectButton.IsPressed)
            return "FentedorSelectLogo-Accent-Dark-22";
        if (this.FentedorSelectButton.IsMouseOver)
            return "FentedorSelectLogo-Accent-22";
        if (this.ViewModel?.Mode == SelectorsWindowMode.Select)
            return "FentedorSelectLogo-Accent-22";
        return "FentedorSelectLogo-22";
    }

    /// <summary>
    /// Same precedence as the other button, with login state in place of mode. A missing view model
    /// makes the ?? fall back to false, which gives the plain image.
    /// </summary>
    private string GetLoginButtonImageResourceName()
    {
        if (this.LoginButton.IsPressed)
            return "FentedorSelectUser-Accent-Dark-32";
        if (this.LoginButton.IsMouseOver)
            return "FentedorSelectUser-Accent-32";
        if (this.ViewModel?.FentedorSelectViewModel.IsLoggedIn ?? false)
            return "FentedorSelectUser-Accent-32";
        return "FentedorSelectUser-32";
    }

    /// <summary>
    /// Handlers are removed from the old value before they are added to the new one, so a replaced
    /// view model no longer drives the window. The nested FentedorSelectViewModel handler is only
    /// handled for SystemSelectorsWindowViewModel instances.
    /// </summary>
    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (e.OldValue is System.ComponentModel.INotifyPropertyChanged oldPropertyChangedNotifier)
        {
            oldPropertyChangedNotifier.RemovePropertyChangedHandler(this.OnViewModelPropertyChanged);
            if (e.OldValue is SystemSelectorsWindowViewModel oldViewModel)
                oldViewModel.FentedorSelectViewModel.RemovePropertyChangedHandler(
                    this.OnFentedorSelectViewModelPropertyChanged);
        }
        if (e.NewValue is System.ComponentModel.INotifyPropertyChanged newPropertyChangedNotifier)
        {
            newPropertyChangedNotifier.AddPropertyChangedHandler(this.OnViewModelPropertyChanged);
            if (e.NewValue is SystemSelectorsWindowViewModel newViewModel)
                newViewModel.FentedorSelectViewModel.AddPropertyChangedHandler(
                    this.OnFentedorSelectViewModelPropertyChanged);
        }
        // The menu is given the new value even when it is null, which leaves its command bindings
        // without a source.
        this.mainMenu.DataContext = e.NewValue;
        // Replacing the DataContext raises no Mode or IsLoggedIn notification, so both refreshes
        // run here once.
        this.OnModeChanged();
        this.OnIsLoggedInChanged();
    }

    private void OnFentedorSelectViewModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // The property is matched by the literal name "IsLoggedIn".
        e.For("IsLoggedIn", this.OnIsLoggedInChanged);
    }

    private void OnViewModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        e.For(nameof(SystemSelectorsWindowViewModel.Mode), this.OnModeChanged);
    }

    /// <summary>
    /// Login state affects both the login button and the first menu entry.
    /// </summary>
    private void OnIsLoggedInChanged()
    {
        this.UpdateLoginButtonContent();
        this.UpdateLoginOrOutMenuItem();
    }

    private void OnFentedorSelectButtonMouseDown(object sender, MouseButtonEventArgs e)
    {
        this.UpdateFentedorSelectButtonImageSource();
    }

    private void OnFentedorSelectButtonMouseEnter(object sender, MouseEventArgs e)
    {
        this.UpdateFentedorSelectButtonImageSource();
    }

    private void OnFentedorSelectButtonMouseLeave(object sender, MouseEventArgs e)
    {
        this.UpdateFentedorSelectButtonImageSource();
    }

    private void OnFentedorSelectButtonMouseUp(object sender, MouseButtonEventArgs e)
    {
        this.UpdateFentedorSelectButtonImageSource();
    }

    private void OnLoginButtonClick(object sender, RoutedEventArgs e)
    {
        var viewModel = this.ViewModel;
        // Comparing with false skips the command when the view model or its
        // FentedorSelectViewModel is null, as well as when the user is already logged in.
        if (viewModel?.FentedorSelectViewModel?.IsLoggedIn == false)
            this.ViewModel!.LoginCommand.TryExecute();
    }

    private void OnLoginButtonMouseDown(object sender, MouseButtonEventArgs e)
    {
        this.UpdateLoginButtonImageSource();
    }

    private void OnLoginButtonMouseEnter(object sender, MouseEventArgs e)
    {
        this.UpdateLoginButtonImageSource();
    }

    private void OnLoginButtonMouseLeave(object sender, MouseEventArgs e)
    {
        this.UpdateLoginButtonImageSource();
    }

    private void OnLoginButtonMouseUp(object sender, MouseButtonEventArgs e)
    {
        this.UpdateLoginButtonImageSource();
    }

    private void OnMainMenuClosed(object sender, RoutedEventArgs e)
    {
        // Keeps the toggle state matching a menu closed by any means.
        this.MenuButton.IsChecked = false;
    }

    private void OnMenuButtonClick(object sender, RoutedEventArgs e)
    {
        // IsChecked already holds its new toggled value when Click fires. Placement Left puts the
        // menu's right edge at the button's left edge. With a 30-wide button, a horizontal offset
        // of 35 moves the menu right so its right edge sits 5 past the button's right edge. The
        // vertical offset puts its top at the button's bottom.
        if (this.MenuButton.IsChecked == true && !this.mainMenu.IsOpen)
        {
            this.mainMenu.HorizontalOffset = this.MenuButton.ActualWidth + 5;
            this.mainMenu.VerticalOffset = this.MenuButton.ActualHeight;
            this.mainMenu.IsOpen = true;
        }
        else if (this.MenuButton.IsChecked != true && this.mainMenu.IsOpen)
        {
            this.mainMenu.IsOpen = false;
        }
    }

    private void OnModeChanged()
    {
        // With no view model, the visuals are left as they were.
        if (this.ViewModel != null)
        {
            // The active tab cannot be clicked, so choosing it again does nothing.
            this.SystemSelectorsButton.IsHitTestVisible = this.ViewModel.Mode != SelectorsWindowMode.SystemSelectors;
            if (this.ViewModel.Mode == SelectorsWindowMode.SystemSelectors)
                this.SystemSelectorsButton.SetResourceReference(ForegroundProperty, "FentedorPurpleBrush");
            else
                this.SystemSelectorsButton.ClearValue(ForegroundProperty);
            this.SystemSelectorsButtonUnderline.IsActive =
                this.ViewModel.Mode == SelectorsWindowMode.SystemSelectors;
            this.SystemSelectorsContentHost.Visibility = this.ViewModel.Mode == SelectorsWindowMode.SystemSelectors
                ? Visibility.Visible
                : Visibility.Collapsed;
            // In Select mode this tab likewise ignores the mouse, and its image is refreshed
            // because mode is one of the inputs to the image choice.
            this.FentedorSelectButton.IsHitTestVisible = this.ViewModel.Mode != SelectorsWindowMode.Select;
            this.UpdateFentedorSelectButtonImageSource();
            this.FentedorSelectButtonUnderline.IsActive = this.ViewModel.Mode == SelectorsWindowMode.Select;
            this.FentedorSelectContentHost.Visibility = this.ViewModel.Mode == SelectorsWindowMode.Select
                ? Visibility.Visible
                : Visibility.Collapsed;
        }
    }
    
    private void UpdateFentedorSelectButtonImageSource()
    {
        this.FentedorSelectButtonImage.SetResourceReference(Image.SourceProperty, this.GetFentedorSelectButtonImageResourceName());
    }

    /// <summary>
    /// When logged in, the sign-in text is replaced by user details and the button stops taking
    /// mouse input.
    /// </summary>
    private void UpdateLoginButtonContent()
    {
        if (this.ViewModel != null)
        {
            this.LoginButtonText.Visibility = this.ViewModel.FentedorSelectViewModel.IsLoggedIn
                ? Visibility.Collapsed
                : Visibility.Visible;
            this.LoginButtonUserDetails.Visibility = this.ViewModel.FentedorSelectViewModel.IsLoggedIn
                ? Visibility.Visible
                : Visibility.Collapsed;
            this.LoginButton.IsHitTestVisible = !this.ViewModel.FentedorSelectViewModel.IsLoggedIn;
            // Login state feeds the image choice, so the image must follow the visibility change.
            this.UpdateLoginButtonImageSource();
        }
    }

    private void UpdateLoginButtonImageSource()
    {
        this.LoginButtonImage.SetResourceReference(Image.SourceProperty, this.GetLoginButtonImageResourceName());
    }

    private void UpdateLoginOrOutMenuItem()
    {
        if (this.ViewModel != null)
        {
            var isLoggedIn = this.ViewModel.FentedorSelectViewModel.IsLoggedIn;
            // Produces "Sign In" or "Sign Out".
            this.signInOrOutMenuItem.Header = $"Sign {(isLoggedIn ? "Out" : "In")}";
            // Setting a new binding replaces the previous one, so the entry always targets the
            // command that matches the current state.
            this.signInOrOutMenuItem.SetBinding(MenuItem.CommandProperty,
                isLoggedIn ? nameof(SystemSelectorsWindowViewModel.LogoutCommand) : nameof(SystemSelectorsWindowViewModel.LoginCommand));
        }
    }

    /// <summary>
    /// This is null when DataContext is unset or holds another type, and every caller guards
    /// against that.
    /// </summary>
    public SystemSelectorsWindowViewModel? ViewModel => this.DataContext as SystemSelectorsWindowViewModel;
}
