// Stand-in for the OPC DA client library (namespace Opc.Da) together with the OPC runtime server it
// talks to. That server commands the devices and is not rebuilt: this plain stand-in accepts a
// connection to localhost, keeps subscriptions with their update rate and state, and every update
// period raises DataChanged, from a timer thread, for the subscribed items with what a server
// that reaches no device reports: no value, quality bad "not connected", the time. Read answers
// the same.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Opc.Da
{
    public enum qualityBits
    {
        bad, badConfigurationError, badNotConnected, badDeviceFailure, badSensorFailure,
        badLastKnownValue, badCommFailure, badOutOfService, badWaitingForInitialData,
        uncertain, uncertainLastUsableValue, uncertainSensorNotAccurate, uncertainEUExceeded,
        uncertainSubNormal, good, goodLocalOverride,
    }

    public enum limitBits { none, low, high, constant }

    /// <summary>
    /// Which parts of a subscription's state ModifyState changes; the stand-in changes them all.
    /// </summary>
    public enum StateMask { All = -1 }

    public struct Quality
    {
        public qualityBits QualityBits;
        public limitBits LimitBits;
    }

    public class Item
    {
        public string ItemName;
        public object ClientHandle;
        public Type ReqType;
        public int MaxAge;
        public bool MaxAgeSpecified;
        public bool Active;
        public bool ActiveSpecified;
        public float Deadband;
        public bool DeadbandSpecified;
        public int SamplingRate;
        public bool SamplingRateSpecified;
        public bool EnableBuffering;
        public bool EnableBufferingSpecified;
    }

    public class ItemValueResult
    {
        public object ClientHandle;
        public string ItemName;
        public object Value;
        public Quality Quality;
        public DateTime Timestamp;
    }

    public class SubscriptionState : ICloneable
    {
        public object ClientHandle;
        public object ServerHandle;
        public string Name;
        public bool Active;
        public int UpdateRate;
        public int KeepAlive;
        public float Deadband;
        public string Locale;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    public delegate void DataChangedEventHandler(object subscriptionHandle, object requestHandle, ItemValueResult[] values);

    public class Server : IDisposable
    {
        private URL m_url;
        private bool m_bConnected;
        private int m_iLastHandle;
        private List<Subscription> m_subscriptions = new List<Subscription>();

        public Server(OpcCom.Factory i_factory, URL i_url)
        {
            m_url = i_url;
        }

        public bool IsConnected
        {
            get { return m_bConnected; }
        }

        public void Connect(ConnectData i_connectData)
        {
            if (!string.Equals(m_url.HostName, "localhost", StringComparison.OrdinalIgnoreCase))
                throw new Exception("Cannot connect to '" + m_url + "': the OPC server runs on localhost only.");
            m_bConnected = true;
        }

        public void Disconnect()
        {
            foreach (Subscription subscription in m_subscriptions)
                subscription.Dispose();
            m_subscriptions.Clear();
            m_bConnected = false;
        }

        public void Dispose()
        {
            Disconnect();
        }

        public Subscription CreateSubscription(SubscriptionState i_state)
        {
            CheckConnected();
            SubscriptionState state = (SubscriptionState)i_state.Clone();
            state.ServerHandle = ++m_iLastHandle;
            Subscription subscription = new Subscription(state);
            m_subscriptions.Add(subscription);
            return subscription;
        }

        public void CancelSubscription(Subscription i_subscription)
        {
            CheckConnected();
            m_subscriptions.Remove(i_subscription);
            i_subscription.Dispose();
        }

        public ItemValueResult[] Read(Item[] i_items)
        {
            CheckConnected();
            return NoDeviceValues(i_items);
        }

        private void CheckConnected()
        {
            if (!m_bConnected)
                throw new InvalidOperationException("The server is not connected.");
        }

        /// <summary>
        /// What the server has for items whose devices it cannot reach.
        /// </summary>
        internal static ItemValueResult[] NoDeviceValues(Item[] i_items)
        {
            ItemValueResult[] results = new ItemValueResult[i_items.Length];
            for (int i = 0; i < i_items.Length; i++)
            {
                results[i] = new ItemValueResult();
                results[i].ClientHandle = i_items[i].ClientHandle;
                results[i].ItemName = i_items[i].ItemName;
                results[i].Quality.QualityBits = qualityBits.badNotConnected;
                results[i].Timestamp = DateTime.Now;
            }
            return results;
        }
    }

    public class Subscription : IDisposable
    {
        public event DataChangedEventHandler DataChanged;

        private SubscriptionState m_state;
        private List<Item> m_items = new List<Item>();
        private Timer m_timer;

        internal Subscription(SubscriptionState i_state)
        {
            m_state = i_state;
            m_timer = new Timer(OnUpdate);
            Schedule();
        }

        public object ClientHandle
        {
            get { return m_state.ClientHandle; }
        }

        public SubscriptionState State
        {
            get { return (SubscriptionState)m_state.Clone(); }
        }

        public Item[] AddItems(Item[] i_items)
        {
            lock (m_items)
                m_items.AddRange(i_items);
            return i_items;
        }

        public void RemoveItems(Item[] i_items)
        {
            lock (m_items)
                foreach (Item item in i_items)
                    m_items.Remove(item);
        }

        public void ModifyState(int i_iMasks, SubscriptionState i_state)
        {
            lock (m_items)
            {
                m_state = (SubscriptionState)i_state.Clone();
                Schedule();
            }
        }

        /// <summary>
        /// An active subscription is updated every UpdateRate ms; an inactive one not at all.
        /// </summary>
        private void Schedule()
        {
            if (m_timer != null)
                m_timer.Change(m_state.Active ? m_state.UpdateRate : Timeout.Infinite, m_state.UpdateRate);
        }

        /// <summary>
        /// Runs on a timer thread. The lock keeps Dispose from returning while an update is raised.
        /// </summary>
        private void OnUpdate(object i_state)
        {
            lock (m_items)
            {
                if (m_timer != null && m_items.Count > 0 && DataChanged != null)
                    DataChanged(m_state.ClientHandle, null, Server.NoDeviceValues(m_items.ToArray()));
            }
        }

        public void Dispose()
        {
            lock (m_items)
            {
                if (m_timer != null)
                    m_timer.Dispose();
                m_timer = null;
            }
        }
    }
}
