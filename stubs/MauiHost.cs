// Stand-in for the terminal's MAUI app and its device, which do not exist on plain net10.0:
// an Application whose window holds a Shell with one page (its ViewModel has IsBusy, as the app's
// pages do), the device's network state (switched by the caller), a dispatcher for the thread
// that started the host, and the French culture the terminals run under.
using System.Globalization;
using System.Reflection;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Networking;

namespace Stubs;

public sealed class MauiHost
{
    static MauiHost current;
    readonly HostConnectivity connectivity = new();
    readonly HostDispatcher dispatcher = new();

    public TerminalPage Page { get; } = new();

    /// <summary>
    /// True: the device reaches the network (Internet); false: no network at all.
    /// </summary>
    public bool Online
    {
        get => connectivity.NetworkAccess == NetworkAccess.Internet;
        set => connectivity.NetworkAccess = value ? NetworkAccess.Internet : NetworkAccess.None;
    }

    /// <summary>
    /// Starts the app once; each call makes the calling thread the main thread, in French.
    /// </summary>
    public static MauiHost Start()
    {
        var culture = CultureInfo.GetCultureInfo("fr-FR");
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = culture;
        Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = culture;
        if (current == null)
        {
            current = new MauiHost();
            DispatcherProvider.SetCurrent(new HostDispatcherProvider(current.dispatcher));
            typeof(Connectivity).GetMethod("SetCurrent", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, [current.connectivity]);
            ((IApplication)new HostApplication(new Shell { Items = { current.Page } })).CreateWindow(null);
        }
        current.dispatcher.MainThread = Thread.CurrentThread;
        return current;
    }

    /// <summary>
    /// Runs, on the calling (main) thread, what other threads dispatched to it.
    /// </summary>
    public void RunPending() => dispatcher.RunPending();

    sealed class HostApplication(Shell shell) : Application
    {
        protected override Window CreateWindow(IActivationState activationState) => new(shell);
    }

    sealed class HostConnectivity : IConnectivity
    {
        public NetworkAccess NetworkAccess { get; set; } = NetworkAccess.Internet;
        public IEnumerable<ConnectionProfile> ConnectionProfiles => [ConnectionProfile.Ethernet];
        public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged { add { } remove { } }
    }

    sealed class HostDispatcherProvider(IDispatcher dispatcher) : IDispatcherProvider
    {
        public IDispatcher GetForCurrentThread() => dispatcher;
    }

    sealed class HostDispatcher : IDispatcher
    {
        readonly Queue<Action> pending = new();
        public Thread MainThread { get; set; }
        public bool IsDispatchRequired => Thread.CurrentThread != MainThread;

        public bool Dispatch(Action action)
        {
            lock (pending)
                pending.Enqueue(action);
            return true;
        }
        public bool DispatchDelayed(TimeSpan delay, Action action)
        {
            Task.Delay(delay).ContinueWith(_ => Dispatch(action));
            return true;
        }
        public IDispatcherTimer CreateTimer() => throw new NotSupportedException("No timer on the host stand-in.");

        public void RunPending()
        {
            while (true)
            {
                Action action;
                lock (pending)
                    if (!pending.TryDequeue(out action))
                        return;
                action();
            }
        }
    }
}

public class TerminalPage : ContentPage
{
    public TerminalViewModel ViewModel { get; } = new();
}

public class TerminalViewModel : ObservableObject
{
    bool isBusy;
    public bool IsBusy { get => isBusy; set => SetProperty(ref isBusy, value); }
}
