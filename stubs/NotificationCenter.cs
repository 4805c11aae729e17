// Stand-in for the NotificationCenter plug-in script: observers register for a name, and a post
// sends the message of that name, with the Notification, to every observer that still exists.
using System.Collections.Generic;
using UnityEngine;

public class NotificationCenter
{
    static NotificationCenter defaultCenter;
    Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    public static NotificationCenter DefaultCenter
    {
        get
        {
            // The plug-in's DefaultCenter creates a GameObject holding a NotificationCenter
            // component; this stub holds a plain object instead.
            if (defaultCenter == null) defaultCenter = new NotificationCenter();
            return defaultCenter;
        }
    }

    internal static void Clear() { defaultCenter = null; }

    public class Notification
    {
        public Component sender;
        public string name;

        public Notification(Component sender, string name)
        {
            this.sender = sender;
            this.name = name;
        }
    }

    public void AddObserver(Component observer, string name)
    {
        if (!observers.ContainsKey(name)) observers[name] = new List<Component>();
        if (!observers[name].Contains(observer)) observers[name].Add(observer);
    }

    public void PostNotification(Component sender, string name)
    {
        List<Component> list;
        if (!observers.TryGetValue(name, out list)) return;
        list.RemoveAll(o => o == null);
        Notification note = new Notification(sender, name);
        foreach (Component observer in list.ToArray())
        {
            if (observer != null) observer.SendMessage(name, note, SendMessageOptions.DontRequireReceiver);
        }
    }
}
