// Stand-in for Unity's object model (not Unity itself): Object (with Unity's "destroyed == null" rule),
// GameObject, Component, Behaviour, MonoBehaviour, Transform, ScriptableObject, Instantiate/Destroy and
// SendMessage/BroadcastMessage. The scene and the frame loop live in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal static int NewId() => System.Threading.Interlocked.Increment(ref nextId);
        internal int id = NewId();
        internal bool destroyed;
        string m_name = "";

        public string name { get => GetName(); set => SetName(value); }
        internal virtual string GetName() => m_name;
        internal virtual void SetName(string value) => m_name = value ?? "";

        static bool IsNull(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is null ? destroyed : o is Object u && this == u;
        public override int GetHashCode() => id;
        /// <summary>
        /// Uses the short type name, as in "Cube (GameObject)"; Unity gives the full name, as in
        /// "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static Object Instantiate(Object original) => Cloner.Instantiate(original, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Cloner.Instantiate(original, (position, rotation));
        public static void Destroy(Object obj) { if (!IsNull(obj)) Host.pendingDestroy.Add(obj); }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) obj.DestroyNow(); }
        internal virtual void DestroyNow() => destroyed = true;

        public static Object[] FindSceneObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (var go in Host.AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (var c in go.comps) if (type.IsInstanceOfType(c)) found.Add(c);
            }
            return found.ToArray();
        }

        // Used by Instantiate for objects that are not GameObjects/Components (textures, materials, ...).
        internal virtual Object CloneAsset()
        {
            var o = (Object)MemberwiseClone();
            o.id = NewId();
            return o;
        }
    }

    public class ScriptableObject : Object { }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal readonly Transform tf;
        internal bool inScene;
        bool activeSelfFlag = true;
        string m_tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, Host.assetMode == 0) { }
        internal GameObject(string name, bool scene)
        {
            this.name = name;
            tf = new Transform();
            tf.go = this;
            comps.Add(tf);
            inScene = scene;
            if (scene) Host.roots.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => tf;
        /// <summary>
        /// Any string is accepted as a tag, and null becomes "Untagged"; Unity throws when the tag
        /// is not defined in its tag list.
        /// </summary>
        public string tag { get => m_tag; set => m_tag = value ?? "Untagged"; }
        /// <summary>
        /// Any int is kept; Unity allows only layers 0 to 31 and reports an error for other values.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf => activeSelfFlag;
        public bool activeInHierarchy => activeSelfFlag && (tf.parentTf is null || tf.parentTf.go.activeInHierarchy);
        public bool active { get => activeSelfFlag; set => SetActive(value); }

        public void SetActive(bool value)
        {
            if (value == activeSelfFlag) return;
            Lifecycle.ChangeActivation(this, () => activeSelfFlag = value);
        }
        public void SetActiveRecursively(bool state) =>
            Lifecycle.ChangeActivation(this, () => { foreach (var g in Subtree()) g.activeSelfFlag = state; });
        internal void SetActiveRaw(bool v) => activeSelfFlag = v;

        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Camera camera => GetComponent<Camera>();

        /// <summary>
        /// T must be a Component here, so an interface type cannot be asked for; Unity's
        /// GetComponent&lt;T&gt; has no such constraint and also finds components by interface.
        /// </summary>
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (var c in comps) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponentInChildren<T>() where T : Component => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            var list = new List<T>();
            foreach (var g in Subtree(true))
                foreach (var c in g.comps) if (c is T t && !c.destroyed) list.Add(t);
            return list.ToArray();
        }

        // Depth first, self first. activeOnly: objects not active in hierarchy are left out (with their subtrees).
        internal IEnumerable<GameObject> Subtree(bool activeOnly = false)
        {
            if (activeOnly && !activeInHierarchy) yield break;
            var stack = new Stack<GameObject>();
            stack.Push(this);
            while (stack.Count > 0)
            {
                var g = stack.Pop();
                yield return g;
                for (int i = g.tf.children.Count - 1; i >= 0; i--)
                {
                    var ch = g.tf.children[i].go;
                    if (!activeOnly || ch.activeSelfFlag) stack.Push(ch);
                }
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return tf;
            var c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            c.OnAttach();
            if (inScene && activeInHierarchy && c is MonoBehaviour mb) Lifecycle.Activate(mb);
            return c;
        }
        internal void Attach(Component c) { c.go = this; comps.Add(c); }

        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (name.Contains('/'))
            {
                var parts = name.TrimStart('/').Split('/', 2);
                // a root by that name first, then any active object by that name
                foreach (var r in Host.roots.ToArray().Concat(Host.AllObjects(true)))
                {
                    if (r.destroyed || r.name != parts[0]) continue;
                    var t = parts.Length > 1 ? r.tf.FindChild(parts[1]) : r.tf;
                    if (t != null && t.go.activeInHierarchy) return t.go;
                }
                return null;
            }
            foreach (var g in Host.AllObjects(true)) if (g.name == name) return g;
            return null;
        }
        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Host.AllObjects(true).Where(g => g.m_tag == tag).ToArray();

        public void SendMessage(string methodName) => Messages.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver, false);
        public void SendMessage(string methodName, SendMessageOptions options) => Messages.Send(this, methodName, null, false, options, false);
        public void BroadcastMessage(string methodName) => Messages.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver, true);
        public void BroadcastMessage(string methodName, object parameter) => Messages.Send(this, methodName, parameter, true, SendMessageOptions.RequireReceiver, true);
        public void BroadcastMessage(string methodName, SendMessageOptions options) => Messages.Send(this, methodName, null, false, options, true);
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) => Messages.Send(this, methodName, parameter, true, options, true);

        internal override void DestroyNow() => Lifecycle.DestroyGameObject(this);
        internal override Object CloneAsset() => Cloner.CloneTree(this, out _);
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool autoAdded; // added by another component's requirement (ex2D planes); the prefab loader reuses it

        public GameObject gameObject => go;
        public Transform transform => go?.tf;
        internal override string GetName() => go != null ? go.name : base.GetName();
        internal override void SetName(string value) { if (go != null) go.name = value; else base.SetName(value); }
        public string tag { get => go.tag; set => go.tag = value; }
        public Renderer renderer => go.renderer;
        public AudioSource audio => go.audio;
        public Camera camera => go.camera;

        public T GetComponent<T>() where T : Component => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public T GetComponentInChildren<T>() where T : Component => go.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() where T : Component => go.GetComponentsInChildren<T>();

        public void BroadcastMessage(string methodName) => go.BroadcastMessage(methodName);
        public void BroadcastMessage(string methodName, object parameter) => go.BroadcastMessage(methodName, parameter);
        public void BroadcastMessage(string methodName, SendMessageOptions options) => go.BroadcastMessage(methodName, options);
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) => go.BroadcastMessage(methodName, parameter, options);

        // Called once when the component is added to an object (not for clones): stand-ins use it for
        // Unity's automatic setup (RequireComponent, BoxCollider fitting the mesh).
        internal virtual void OnAttach() { }
        internal override void DestroyNow() => Lifecycle.DestroyComponent(this);
        internal override Object CloneAsset()
        {
            Cloner.CloneTree(go, out var map);
            return (Object)map[this];
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;
        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (value == enabledFlag) return;
                enabledFlag = value;
                if (this is MonoBehaviour mb) Lifecycle.EnabledChanged(mb);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTf;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 m_localPosition;
        Vector3 m_localScale = Vector3.one;
        Quaternion m_rotation = Quaternion.identity;

        public Vector3 localPosition { get => m_localPosition; set => m_localPosition = value; }
        // World position = parent's world position + local position (the stand-in ignores rotation and scale here).
        public Vector3 position
        {
            get => parentTf is null ? m_localPosition : parentTf.position + m_localPosition;
            set => m_localPosition = parentTf is null ? value : value - parentTf.position;
        }
        public Vector3 localScale { get => m_localScale; set => m_localScale = value; }
        public Vector3 lossyScale => parentTf is null ? m_localScale : Vector3.Scale(parentTf.lossyScale, m_localScale);
        // The stand-in does not turn objects: a rotation is only kept.
        public Quaternion rotation { get => m_rotation; set => m_rotation = value; }

        public Transform parent
        {
            get => parentTf;
            set => SetParent(value);
        }
        void SetParent(Transform p)
        {
            if (ReferenceEquals(p, parentTf)) return;
            for (var a = p; a != null; a = a.parentTf) if (ReferenceEquals(a, this)) return; // no cycles
            var world = position;
            bool enter = p != null && p.go.inScene && !go.inScene;
            Lifecycle.ChangeActivation(go, () =>
            {
                if (parentTf != null) parentTf.children.Remove(this); else Host.roots.Remove(go);
                parentTf = p;
                if (p != null) p.children.Add(this); else if (go.inScene) Host.roots.Add(go);
                position = world;
            }, enter);
        }
        internal void SetParentRaw(Transform p)
        {
            parentTf = p;
            p?.children.Add(this);
        }

        public int GetChildCount() => children.Count;
        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException; Unity throws a
        /// UnityException reporting that the child is out of bounds.
        /// </summary>
        public Transform GetChild(int index) => children[index];
        public Transform FindChild(string name)
        {
            if (name == null) return null;
            Transform cur = this;
            foreach (var part in name.Split('/'))
            {
                if (part.Length == 0) continue;
                cur = cur.children.FirstOrDefault(c => !c.destroyed && c.go.name == part);
                if (cur is null) return null;
            }
            return cur;
        }
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    // SendMessage/BroadcastMessage by reflection.
    static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

        internal static MethodInfo[] Methods(Type t, string name)
        {
            lock (cache)
            {
                if (cache.TryGetValue((t, name), out var found)) return found;
                var list = new List<MethodInfo>();
                for (var k = t; k != null && k != typeof(MonoBehaviour) && k != typeof(object); k = k.BaseType)
                    foreach (var m in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1
                            && !list.Any(x => x.GetBaseDefinition() == m.GetBaseDefinition()))
                            list.Add(m);
                return cache[(t, name)] = list.ToArray();
            }
        }

        static MethodInfo Pick(MethodInfo[] ms, object arg, bool hasArg)
        {
            if (hasArg)
                foreach (var m in ms)
                {
                    var ps = m.GetParameters();
                    if (ps.Length != 1) continue;
                    var pt = ps[0].ParameterType;
                    if (arg == null ? !pt.IsValueType || Nullable.GetUnderlyingType(pt) != null : pt.IsInstanceOfType(arg)) return m;
                }
            return ms.FirstOrDefault(m => m.GetParameters().Length == 0);
        }

        internal static void Send(GameObject target, string name, object arg, bool hasArg, SendMessageOptions options, bool broadcast)
        {
            // Only a destroyed target is skipped: an inactive target still receives the message,
            // and a broadcast always includes the target whatever its state; Unity's documentation
            // says messages are not sent to inactive objects.
            if (target is null || target.destroyed) return;
            int received = 0;
            var objects = broadcast ? target.Subtree().Where(g => ReferenceEquals(g, target) || g.activeSelf && AncestorsActive(g, target)).ToList()
                                    : new List<GameObject> { target };
            foreach (var g in objects)
                foreach (var c in g.comps.ToArray())
                {
                    if (c.destroyed || c is not MonoBehaviour mb) continue;
                    var ms = Methods(mb.GetType(), name);
                    if (ms.Length == 0) continue;
                    var m = Pick(ms, arg, hasArg);
                    if (m == null)
                    {
                        Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": no overload takes " + (hasArg ? (arg?.GetType().Name ?? "null") : "no parameters"));
                        continue;
                    }
                    received++;
                    var result = Lifecycle.InvokeRaw(m, mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
                    if (result is IEnumerator routine) Host.StartRoutine(mb, routine);
                }
            if (received == 0 && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        static bool AncestorsActive(GameObject g, GameObject top)
        {
            for (var t = g.tf; t != null && !ReferenceEquals(t.go, top); t = t.parentTf) if (!t.go.activeSelf) return false;
            return true;
        }
    }

    // Instantiate: clones a GameObject tree, copying every component's fields and remapping references into the tree.
    static class Cloner
    {
        internal static Object Instantiate(Object original, (Vector3 pos, Quaternion rot)? place)
        {
            if (original is null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcRoot = original as GameObject ?? (original as Component)?.go;
            if (srcRoot is null)
            {
                var copy = original.CloneAsset();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var clone = CloneTree(srcRoot, out var map);
            clone.name = srcRoot.name + "(Clone)";
            if (place.HasValue) { clone.tf.localPosition = place.Value.pos; clone.tf.rotation = place.Value.rot; }
            Lifecycle.EnterScene(clone);
            return original is GameObject ? clone : (Object)map[original];
        }

        // Builds an out-of-scene copy (no lifecycle calls) of the tree under src; the copy is a root.
        internal static GameObject CloneTree(GameObject src, out Dictionary<object, object> map)
        {
            map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            var root = CopyObjects(src, null, map, pairs);
            // Every instance field below Component is copied, public or private and marked or not,
            // into an object whose constructor never ran; Unity's Instantiate copies only
            // serialized fields, leaving the others as the constructor and field initializers set
            // them.
            foreach (var (from, to) in pairs) CopyFields(from, to, from.GetType(), map);
            return root;
        }

        static GameObject CopyObjects(GameObject src, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var g = new GameObject(src.name, false) { tag = src.tag, layer = src.layer };
            g.SetActiveRaw(src.activeSelf);
            map[src] = g;
            map[src.tf] = g.tf;
            g.tf.SetParentRaw(parent);
            g.tf.localPosition = src.tf.localPosition;
            g.tf.localScale = src.tf.localScale;
            g.tf.rotation = src.tf.rotation;
            foreach (var c in src.comps)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = (Component)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(c.GetType());
                copy.id = Object.NewId();
                if (copy is Behaviour b) b.enabledFlag = ((Behaviour)c).enabledFlag;
                g.Attach(copy);
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (var ch in src.tf.children.ToArray())
                if (!ch.destroyed) CopyObjects(ch.go, g.tf, map, pairs);
            return g;
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        static FieldInfo[] Fields(Type t)
        {
            lock (fieldCache)
            {
                if (fieldCache.TryGetValue(t, out var fs)) return fs;
                var list = new List<FieldInfo>();
                for (var k = t; k != null && k != typeof(Component) && k != typeof(Behaviour) && k != typeof(MonoBehaviour) && k != typeof(object); k = k.BaseType)
                    list.AddRange(k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
                return fieldCache[t] = list.ToArray();
            }
        }

        static void CopyFields(object from, object to, Type t, Dictionary<object, object> map)
        {
            foreach (var f in Fields(t))
                f.SetValue(to, Remap(f.GetValue(from), map));
        }

        // References into the tree go to the clones; arrays, lists and plain [Serializable] objects are copied
        // (Unity's serializer copies them); meshes and materials are copied per clone; other assets are shared.
        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v is null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            if (map.TryGetValue(v, out var mapped)) return mapped;
            switch (v)
            {
                case Mesh or Material:
                    var copy = ((Object)v).CloneAsset();
                    map[v] = copy;
                    return copy;
                case Object:
                // Delegates are handed to the clone as the same reference; Unity does not
                // serialize delegates, so a Unity clone does not get them copied from the
                // original.
                case Delegate:
                    return v;
                case Array arr:
                    var a2 = (Array)arr.Clone();
                    map[v] = a2;
                    if (a2.Rank == 1 && !a2.GetType().GetElementType().IsValueType)
                        for (int i = 0; i < a2.Length; i++) a2.SetValue(Remap(a2.GetValue(i), map), i);
                    return a2;
            }
            var t = v.GetType();
            // Lists and dictionaries get their own copy (elements remapped), so that clones never share them with
            // the original or with each other.
            if (t.Namespace == "System.Collections.Generic" || t.Namespace == "System.Collections")
            {
                if (v is IList list && t.GetConstructor(Type.EmptyTypes) != null)
                {
                    var l2 = (IList)Activator.CreateInstance(t);
                    map[v] = l2;
                    foreach (var e in list) l2.Add(Remap(e, map));
                    return l2;
                }
                // Dictionaries are copied with their comparer and remapped entries; Unity's
                // serializer does not handle dictionaries, so in a Unity clone such a field keeps
                // only what the constructor or field initializer gives it.
                if (v is IDictionary dict)
                {
                    var cmp = t.GetProperty("Comparer")?.GetValue(v);
                    var d2 = (IDictionary)(cmp != null ? Activator.CreateInstance(t, cmp) : Activator.CreateInstance(t));
                    map[v] = d2;
                    foreach (DictionaryEntry e in dict) d2[Remap(e.Key, map)] = Remap(e.Value, map);
                    return d2;
                }
                return v;
            }
#pragma warning disable SYSLIB0050
            if (!t.IsValueType && (t.Attributes & TypeAttributes.Serializable) != 0 && t.Assembly != typeof(object).Assembly
                && !(t.FullName ?? "").StartsWith("System."))
            {
                var o2 = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                map[v] = o2;
                for (var k = t; k != null && k != typeof(object); k = k.BaseType)
                    foreach (var f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(o2, Remap(f.GetValue(v), map));
                return o2;
            }
#pragma warning restore SYSLIB0050
            return v;
        }
    }
}
