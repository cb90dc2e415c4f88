/*
 * Draws a textured quad for a cursor-style object, either from one sprite graphic or from a View
 * that supplies vertices, indices, uvs and texture. The public setters that take ints, Views or
 * names change no state themselves: they turn their arguments into strings and queue a named
 * script event through ScriptManager._sm. The List<string> overloads with the same names apply the
 * change when that event is processed. DirtyStart must run first, because it finds the renderer
 * and mesh filter, builds the first quad and queues SetView(1). Each UpdateView call adds
 * MainScript._dt to a timer, and once that passes AnimationDelay it toggles the renderer and
 * rebuilds the mesh through updateViewView.
 */
using UnityEngine;
using System.Collections.Generic;

public class Object_Cursor : BaseObjectClass
{

    public int Image;

    public int Id;
    public string Name;

    public int AnimationRepeat;
    public int AnimationDirection;
    public int AnimationLoopID;
    public float AnimationDelay;

    public int currentFrameAnimationDelay;

    public int frame;

    /// <summary>
    /// Cleared by the applied SetGraphic and set again by the applied Animate.
    /// </summary>
    public bool Animating = true;


    public View _view;

    SpriteManager.Sprite_And_XY _tex;
    TextAsset t;
    string[] strCheck;

    int _realWidth;
    int _realHeight;
    public bool _Visible;

    bool _useView;

    float _tick;

    bool loaded;

    Vector3[] _vertices = new Vector3[4];
    Vector2[] _uvs = new Vector2[4];

    int[] _indices = new int[6];

    //QUICK HACK
    MeshRenderer myRenderer;
    MeshFilter myMeshFilter;

    //QUICK HACK
    public bool Visible
    {
        get
        {
            return _Visible;
        }

        // Assigning only queues a SetVisible event, so reading Visible straight afterwards still
        // returns the old _Visible until the queue runs it.
        set
        {
            SetVisible(value);
        }
    }

    public int Graphic
    {
        get
        {
            return Image;
        }
        // Like Visible, this only queues an event, so Image keeps its old value until
        // SetGraphic(List) runs.
        set
        {
            SetGraphic(value);
        }
    }

    /// <summary>
    /// Must run before UpdateView or updateViewView, since it sets myRenderer, myMeshFilter and
    /// _tex, which they read without null checks.
    /// </summary>
    public void DirtyStart()
    {
        Name = gameObject.name;

        if (!myRenderer)
        {
            myRenderer = GetComponent<MeshRenderer>();
        }

        // Only x and y are moved, so the object's depth order is kept.
        transform.position = new Vector3(-100, -100, transform.position.z);


        _tex = SpriteManager.getTexture(Image);
        _realWidth = _tex._x;
        _realHeight = _tex._y;
        // The quad is centred on the origin: a 32x16 sprite gives x from -16 to 16 and y from -8
        // to 8.
        float left = _realWidth * -.5f;
        float right = _realWidth * .5f;

		float top = _realHeight * -.5f;
		float bottom = _realHeight * .5f;

        _vertices[0] = new Vector3(left, top);
        _vertices[1] = new Vector3(right, top);
        _vertices[2] = new Vector3(right, bottom);
        _vertices[3] = new Vector3(left, bottom);

		// The sprite may fill only part of its texture: a 32-pixel-wide sprite in a 128-wide
		// texture gives ustep 0.25, so u runs from 0 to 0.25.
		float ustep = (float)_realWidth / (float)_tex._tex.width;
        float vstep = (float)_realHeight / (float)_tex._tex.height;
        _uvs[0] = new Vector2(0, 0);
        _uvs[1] = new Vector2(ustep, 0);
        _uvs[2] = new Vector2(ustep, vstep);
        _uvs[3] = new Vector2(0, vstep);

        // Two triangles, 0-1-2 and 0-2-3, share the diagonal from 0 to 2 and together cover the
        // quad.
        _indices[0] = 0;
        _indices[1] = 1;
        _indices[2] = 2;
        _indices[3] = 0;
        _indices[4] = 2;
        _indices[5] = 3;

        if (!myMeshFilter)
        {
            myMeshFilter = GetComponent<MeshFilter>();
        }

        // MeshFilter.mesh returns this renderer's own mesh instance, so writing to it does not
        // change other objects that share the mesh asset.
        Mesh renderMesh = myMeshFilter.mesh;
        renderMesh.vertices = _vertices;
        renderMesh.triangles = _indices;
        renderMesh.uv = _uvs;

        myRenderer.material.mainTexture = _tex._tex;

        if (!_Visible)
        {
            myRenderer.enabled = false;
        }

        // A whole-number delay is read as a count of basic ticks and scaled: 3 with a basicTick of
        // 0.05 becomes 0.15. A fractional delay is kept unchanged.
        if (AnimationDelay % 1 == 0)
        {
            AnimationDelay *= MainScript.basicTick;
        }

        // This only queues the view change, so until the event runs, updateViewView still draws
        // the sprite quad built above.
        SetView(1);
    }

    public void UpdateView()
    {
        // The timer is reset to 0 rather than reduced by the delay, so any time beyond the
        // threshold is dropped.
        _tick += MainScript._dt;

        if (_tick > AnimationDelay)
        {
            if (Visible)
            {
                if (myRenderer.enabled == false)
                {
                    // On mobile devices the renderer is never switched back on here, even when
                    // Visible is true.
                    if (MainMenuController.instance.isMobileDevice == false)
                    {
                        myRenderer.enabled = true;
                    }
                }

                updateViewView();
            }
            else
            {
                if (myRenderer.enabled)
                {
                    myRenderer.enabled = false;
                }
            }

            _tick = 0;
        }
    }

    /// <summary>
    /// With no view, this falls back to the sprite in _tex, so _tex must already have been set by
    /// DirtyStart or SetGraphic.
    /// </summary>
    public void updateViewView()
    {
        if (_view == null && _useView)
        {
            _useView = false;
        }

        if (_view != null)
        {
            // The view updates itself against this object before its vertices, indices and uvs are
            // read.
            _view.UpdateCall(this.gameObject);

            Mesh renderMesh = myMeshFilter.mesh;
            renderMesh.vertices = _view.vertices;
            renderMesh.triangles = _view.indices;
            renderMesh.uv = _view.uvs;

            myRenderer.material.mainTexture = _view.getTexture();
        }
        else
        {
            Mesh renderMesh = myMeshFilter.mesh;
            renderMesh.vertices = _vertices;
            renderMesh.triangles = _indices;

            _realWidth = _tex._x;
            _realHeight = _tex._y;

			float ustep = (float)_realWidth / (float)_tex._tex.width;
            float vstep = (float)_realHeight / (float)_tex._tex.height;
            // The v values are flipped compared with DirtyStart: the top-row vertices 0 and 1 take
            // vstep, and the bottom row takes 0.
            _uvs[0] = new Vector2(0, vstep);
            _uvs[1] = new Vector2(ustep, vstep);
            _uvs[2] = new Vector2(ustep, 0);
            _uvs[3] = new Vector2(0, 0);
            renderMesh.uv = _uvs;

            myRenderer.material.mainTexture = _tex._tex;
        }
    }

    /// <summary>
    /// Runs when a queued SetGraphic event is processed. Clearing _view makes updateViewView draw
    /// this sprite, and nothing reaches the mesh until that method runs.
    /// </summary>
    public void SetGraphic(List<string> prams)
    {
        Animating = false;
        Image = int.Parse(prams[0]);
        _tex = SpriteManager.getTexture(Image);
        _view = null;
        _realWidth = _tex._x;
        _realHeight = _tex._y;
        // Unlike DirtyStart's centred quad, this one is anchored at its corner and spans 0 to
        // width and 0 to height.
        int left = 0;
        int right = _realWidth;

		int top = _realHeight;
		int bottom = 0;

        _vertices[0] = new Vector3(left, top);
        _vertices[1] = new Vector3(right, top);
        _vertices[2] = new Vector3(right, bottom);
        _vertices[3] = new Vector3(left, bottom);

		float ustep = (float)_realWidth / (float)_tex._tex.width;
        float vstep = (float)_realHeight / (float)_tex._tex.height;
        _uvs[0] = new Vector2(0, vstep);
        _uvs[1] = new Vector2(ustep, vstep);
        _uvs[2] = new Vector2(ustep, 0);
        _uvs[3] = new Vector2(0, 0);

        _indices[0] = 0;
        _indices[1] = 1;
        _indices[2] = 2;
        _indices[3] = 0;
        _indices[4] = 2;
        _indices[5] = 3;
    }

    public void SetGraphic(int id)
    {
        List<string> prams = new List<string>();

        prams.Add(id.ToString());


        // The event is addressed by the GameObject's name, so objects must have distinct names for
        // the event to find the right one.
        ScriptManager._sm.addScriptEvent("SetGraphic", name, prams);
    }

    /// <summary>
    /// Runs when a queued SetView event is processed. prams[0] is the view id, and the optional
    /// prams[1] and prams[2] set the loop and frame, otherwise the current values are kept. The
    /// mesh is refreshed at once.
    /// </summary>
    public void SetView(List<string> prams)
    {
        int view = int.Parse(prams[0]);
        if (prams.Count > 1)
        {
            int loop = int.Parse(prams[1]);

            AnimationLoopID = loop;
        }
        if (prams.Count > 2)
        {
            int framenumber = int.Parse(prams[2]);
            frame = framenumber;
        }
        _view = GameObject.Find("Views").GetComponent<Views>().getView(view);

        updateViewView();
    }

    public void SetView(int viewId)
    {
        List<string> prams = new List<string>();

        prams.Add(viewId.ToString());


        ScriptManager._sm.addScriptEvent("SetView", name, prams);
    }

    public void SetView(int view, int loop)
    {
        List<string> prams = new List<string>();

        prams.Add(view.ToString());

        prams.Add(loop.ToString());


        ScriptManager._sm.addScriptEvent("SetView", name, prams);
    }

    public void SetView(int view, int loop, int frame)
    {
        List<string> prams = new List<string>();

        prams.Add(view.ToString());
        prams.Add(loop.ToString());

        prams.Add(frame.ToString());


        ScriptManager._sm.addScriptEvent("SetView", name, prams);
    }

    public void SetView(string viewName)
    {
        List<string> prams = new List<string>();

        // The name is looked up when the event is queued, and only the resulting ID is stored.
        prams.Add(GameObject.Find("Views").GetComponent<Views>().getView(viewName).ID.ToString());


        ScriptManager._sm.addScriptEvent("SetView", name, prams);

    }

    public void SetView(View v)
    {
        List<string> prams = new List<string>();

        prams.Add(v.ID.ToString());


        ScriptManager._sm.addScriptEvent("SetView", name, prams);

    }

    public void SetView(View v, int loop)
    {
        List<string> prams = new List<string>();

        prams.Add(v.ID.ToString());

        prams.Add(loop.ToString());


        ScriptManager._sm.addScriptEvent("SetView", name, prams);
    }

    public void SetView(View v, int loop, int frame)
    {
        List<string> prams = new List<string>();

        prams.Add(v.ID.ToString());

        prams.Add(loop.ToString());

        prams.Add(frame.ToString());


        ScriptManager._sm.addScriptEvent("SetView", name, prams);
    }

    /// <summary>
    /// Skips the queue and does not touch the mesh, so the new view appears on the next
    /// updateViewView call.
    /// </summary>
    public void SetViewInstantly(int viewID)
    {
        _view = GameObject.Find("Views").GetComponent<Views>().getView(viewID);
    }

    /// <summary>
    /// Runs when a queued Animate event is processed. It sets _Visible directly instead of going
    /// through the queued Visible setter, and it restarts the animation at frame 0. The delay is
    /// always a tick count here, so 4 with a basicTick of 0.05 gives 0.2. Repeat and direction are
    /// kept unless prams supplies them.
    /// </summary>
    public void Animate(List<string> prams)
    {
        _Visible = true;

        int loop = int.Parse(prams[0]);
        int delay = int.Parse(prams[1]);

        _useView = true;

        frame = 0;
        Animating = true;
        AnimationLoopID = loop;
        AnimationDelay = delay * MainScript.basicTick;

        if (prams.Count > 2)
        {
            int repeat = int.Parse(prams[2]);
            AnimationRepeat = repeat;
        }

        if (prams.Count > 3)
        {
            int direction = int.Parse(prams[3]);
            AnimationDirection = direction;
        }

        updateViewView();
    }

    public void Animate(int loop, int delay)
    {
        List<string> prams = new List<string>();

        prams.Add(loop.ToString());
        prams.Add(delay.ToString());

        ScriptManager._sm.addScriptEvent("Animate", name, prams);
    }

    public void Animate(int loop, int delay, int blockingStyle)
    {
        List<string> prams = new List<string>();

        prams.Add(loop.ToString());
        prams.Add(delay.ToString());

        // A blockingStyle of 0 passes true to addScriptEvent, and any other value passes false.
        if (blockingStyle == 0)
        {
            ScriptManager._sm.addScriptEvent("Animate", name, prams, true);
        }
        else
        {
            ScriptManager._sm.addScriptEvent("Animate", name, prams, false);
        }
    }

    public void Animate(int loop, int delay, int repeatStyle, int blockingStyle)
    {
        List<string> prams = new List<string>();

        prams.Add(loop.ToString());
        prams.Add(delay.ToString());
        prams.Add(repeatStyle.ToString());

        if (blockingStyle == 0)
        {
            ScriptManager._sm.addScriptEvent("Animate", name, prams, true);
        }
        else
        {
            ScriptManager._sm.addScriptEvent("Animate", name, prams, false);
        }
    }

    public void Animate(int loop, int delay, int repeatStyle, int blockingStyle, int direction)
    {
        List<string> prams = new List<string>();

        // The order must match Animate(List): repeat at index 2 and direction at index 3.
        // blockingStyle is not added to the list.
        prams.Add(loop.ToString());
        prams.Add(delay.ToString());
        prams.Add(repeatStyle.ToString());
        prams.Add(direction.ToString());

        if (blockingStyle == 0)
        {
            ScriptManager._sm.addScriptEvent("Animate", name, prams, true);
        }
        else
        {
            ScriptManager._sm.addScriptEvent("Animate", name, prams, false);
        }
    }

    public void SetVisible(List<string> prams)
    {
        // This parses the "True" or "False" text produced by bool.ToString in SetVisible(bool).
        // Hiding always disables the renderer, but showing enables it only on non-mobile devices.
        _Visible = bool.Parse(prams[0]);
        if (!_Visible)
        {
            myRenderer.enabled = false;
        }
        else
        {
            if (MainMenuController.instance.isMobileDevice == false)
            {
                myRenderer.enabled = true;
            }
        }
    }

    public void SetVisible(bool b)
    {
        List<string> prams = new List<string>();

        prams.Add(b.ToString());

        ScriptManager._sm.addScriptEvent("SetVisible", name, prams);
    }

    /// <summary>
    /// Sets the loop straight away without queueing an event, unlike the SetView overloads.
    /// </summary>
    public void SetAnimationLoopID(int animID)
    {
        AnimationLoopID = animID;
    }

}
