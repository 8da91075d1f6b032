#pragma warning disable 1591

namespace AxVideoCapKey
{
    /// <summary>
    /// VideoCapKey KeyButton 用に生成された AxHost ラッパー クラス。
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.ComponentModel.DefaultEvent("MouseIn")]
    [System.Windows.Forms.AxHost.ClsidAttribute("{c2fd8256-24ff-46fb-8ff4-b796c1016050}")]
    public class AxKeyButton : System.Windows.Forms.AxHost
    {
        
        /// <summary>
        /// Interface of the hosted control, filled by AttachInterfaces and used as the event source
        /// when CreateSink builds the connection cookie.
        /// </summary>
        private VideoCapKey._KeyButton ocx;
        
        /// <summary>
        /// Receives the COM event calls from the control and forwards them to this wrapper; created
        /// anew on each CreateSink call.
        /// </summary>
        private AxKeyButtonEventMulticaster eventMulticaster;
        
        /// <summary>
        /// The live event connection between the control and eventMulticaster; DetachSink
        /// disconnects through it, and it stays null if CreateSink failed.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Backing delegate for CLickEvent; it is null while nobody is subscribed, which is why
        /// RaiseOnCLickEvent checks it before calling.
        /// </summary>
        private System.EventHandler CLickEventHandler;
        
        private __KeyButton_MouseDownEventHandler MouseDownEventHandler;
        
        private __KeyButton_MouseMoveEventHandler MouseMoveEventHandler;
        
        private __KeyButton_MouseUpEventHandler MouseUpEventHandler;
        
        private System.EventHandler MouseInHandler;
        
        private System.EventHandler MouseOutHandler;
        
        private __KeyButton_KeyDownEventHandler KeyDownEventHandler;
        
        private __KeyButton_KeyUpEventHandler KeyUpEventHandler;
        
        private __KeyButton_KeyPressEventHandler KeyPressEventHandler;
        
        /// <summary>
        /// The CLSID string handed to AxHost is the same one given in the ClsidAttribute on the
        /// class, and AxHost uses it to create the control.
        /// </summary>
        public AxKeyButton() : 
                base("c2fd8256-24ff-46fb-8ff4-b796c1016050")
        {
        }
        
        #region イベント
        public event System.EventHandler CLickEvent
        {
            // Synchronized locks on this instance, so concurrent adds and removes on the same
            // control are serialized rather than racing on the delegate field.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add 
            {
                // Combining onto a null field yields just the new handler, so the first subscriber
                // needs no special case.
                this.CLickEventHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove 
            {
                // Removing a handler that was never added leaves the delegate unchanged, and
                // removing the last one sets the field back to null.
                this.CLickEventHandler -= value;
            }
        }
        
        /// <summary>
        /// Same locked add/remove pattern as CLickEvent, storing subscribers in
        /// MouseDownEventHandler for RaiseOnMouseDownEvent to invoke.
        /// </summary>
        public event __KeyButton_MouseDownEventHandler MouseDownEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add 
            {
                this.MouseDownEventHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove 
            {
                this.MouseDownEventHandler -= value;
            }
        }
        
        public event __KeyButton_MouseMoveEventHandler MouseMoveEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add 
            {
                this.MouseMoveEventHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove 
            {
                this.MouseMoveEventHandler -= value;
            }
        }
        
        public event __KeyButton_MouseUpEventHandler MouseUpEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add 
            {
                this.MouseUpEventHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove 
            {
                this.MouseUpEventHandler -= value;
            }
        }
        
        /// <summary>
        /// Events without control arguments, such as MouseIn and MouseOut, use plain
        /// System.EventHandler and receive a fresh EventArgs each time.
        /// </summary>
        public event System.EventHandler MouseIn
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add 
            {
                this.MouseInHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove 
            {
                this.MouseInHandler -= value;
            }
        }
        
        public event System.EventHandler MouseOut
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add 
            {
                this.MouseOutHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove 
            {
                this.MouseOutHandler -= value;
            }
        }
        
        /// <summary>
        /// Key events use their own delegate types because their data objects carry fields that
        /// handlers may change before they are copied back to the control.
        /// </summary>
        public event __KeyButton_KeyDownEventHandler KeyDownEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add 
            {
                this.KeyDownEventHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove 
            {
                this.KeyDownEventHandler -= value;
            }
        }
        
        public event __KeyButton_KeyUpEventHandler KeyUpEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add 
            {
                this.KeyUpEventHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove 
            {
                this.KeyUpEventHandler -= value;
            }
        }
        
        public event __KeyButton_KeyPressEventHandler KeyPressEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add 
            {
                this.KeyPressEventHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove 
            {
                this.KeyPressEventHandler -= value;
            }
        }
        #endregion // イベント
        
        /// <summary>
        /// Connects eventMulticaster to the control so that COM events start arriving; any
        /// exception is caught and discarded, leaving cookie unset and no events forwarded.
        /// </summary>
        protected override void CreateSink()
        {
            // Sink the events
            try
            {
                this.eventMulticaster = new AxKeyButtonEventMulticaster(this);
                // The cookie ties the source object ocx to the sink object for the __KeyButton
                // event interface, so ocx must already have been set by AttachInterfaces.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(VideoCapKey.__KeyButton));
            }
            catch (System.Exception)
            {
            }
        }
        
        /// <summary>
        /// Ends event delivery by disconnecting the cookie; any exception, including one from a
        /// cookie that was never created, is caught and discarded.
        /// </summary>
        protected override void DetachSink()
        {
            // Detach the events
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception)
            {
            }
        }
        
        /// <summary>
        /// Fetches the hosted control and casts it to _KeyButton; if the cast or fetch throws, the
        /// exception is discarded and ocx keeps its previous value.
        /// </summary>
        protected override void AttachInterfaces()
        {
            // Get the OLE control
            try
            {
                this.ocx = ((VideoCapKey._KeyButton)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
        
        // Event routing for CLickEvent.

        internal void RaiseOnCLickEvent(object sender, System.EventArgs e)
        {
            // With no subscribers the delegate field is null, so the check keeps the event from
            // throwing when nothing is listening.
            if ((this.CLickEventHandler != null))
            {
                // The sender passed in is the AxKeyButton itself, because the multicaster always
                // supplies its parent, not the COM object.
                this.CLickEventHandler(sender, e);
            }
        }
        
        // Event routing for MouseDownEvent.

        internal void RaiseOnMouseDownEvent(object sender, __KeyButton_MouseDownEvent e)
        {
            if ((this.MouseDownEventHandler != null))
            {
                // Handlers get the same event-data instance the multicaster created, so any field
                // they assign is what the multicaster reads back afterwards.
                this.MouseDownEventHandler(sender, e);
            }
        }
        
        // Event routing for MouseMoveEvent.

        internal void RaiseOnMouseMoveEvent(object sender, __KeyButton_MouseMoveEvent e)
        {
            if ((this.MouseMoveEventHandler != null))
            {
                this.MouseMoveEventHandler(sender, e);
            }
        }
        
        // Event routing for MouseUpEvent.

        internal void RaiseOnMouseUpEvent(object sender, __KeyButton_MouseUpEvent e)
        {
            if ((this.MouseUpEventHandler != null))
            {
                this.MouseUpEventHandler(sender, e);
            }
        }
        
        // Event routing for MouseIn.

        internal void RaiseOnMouseIn(object sender, System.EventArgs e)
        {
            if ((this.MouseInHandler != null))
            {
                // MouseIn carries no data, so handlers only learn that the event happened and from
                // which AxKeyButton.
                this.MouseInHandler(sender, e);
            }
        }
        
        // Event routing for MouseOut.

        internal void RaiseOnMouseOut(object sender, System.EventArgs e)
        {
            if ((this.MouseOutHandler != null))
            {
                this.MouseOutHandler(sender, e);
            }
        }
        
        // Event routing for KeyDownEvent.

        internal void RaiseOnKeyDownEvent(object sender, __KeyButton_KeyDownEvent e)
        {
            if ((this.KeyDownEventHandler != null))
            {
                // After this call returns, the multicaster copies keyCode and shift from e back
                // into the control's by-reference arguments.
                this.KeyDownEventHandler(sender, e);
            }
        }

        // Event routing for KeyUpEvent.

        internal void RaiseOnKeyUpEvent(object sender, __KeyButton_KeyUpEvent e)
        {
            if ((this.KeyUpEventHandler != null))
            {
                this.KeyUpEventHandler(sender, e);
            }
        }
        
        // Event routing for KeyPressEvent.

        internal void RaiseOnKeyPressEvent(object sender, __KeyButton_KeyPressEvent e)
        {
            if ((this.KeyPressEventHandler != null))
            {
                // keyAscii set by a handler on e is returned to the control by KeyPress in the
                // multicaster.
                this.KeyPressEventHandler(sender, e);
            }
        }
    }

    
    /// <summary>
    /// KeyButton の MouseDownEvent イベントに関連付けられているデータを保持します。
    /// </summary>
    public class __KeyButton_MouseDownEvent
    {
        
        /// <summary>
        /// Public mutable fields, not read-only properties, let handlers overwrite the values;
        /// MouseDown copies all four back into the control's arguments.
        /// </summary>
        public short button;
        
        public short shift;
        
        public float x;
        
        public float y;
        
        public __KeyButton_MouseDownEvent(short button, short shift, float x, float y)
        {
            // The values arrive unchanged from the control's MouseDown call and are stored as-is,
            // with no range checks.
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }
    
    /// <summary>
    /// KeyButton の MouseMoveEvent イベントに関連付けられているデータを保持します。
    /// </summary>
    public class __KeyButton_MouseMoveEvent
    {
        
        /// <summary>
        /// Same four fields as the MouseDown data, filled and copied back by the multicaster's
        /// MouseMove.
        /// </summary>
        public short button;
        
        public short shift;
        
        public float x;
        
        public float y;
        
        public __KeyButton_MouseMoveEvent(short button, short shift, float x, float y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }
    
    /// <summary>
    /// KeyButton の MouseUpEvent イベントに関連付けられているデータを保持します。
    /// </summary>
    public class __KeyButton_MouseUpEvent
    {
        
        /// <summary>
        /// Same four fields again; MouseUp in the multicaster writes whatever handlers leave here
        /// back to the control.
        /// </summary>
        public short button;
        
        public short shift;
        
        public float x;
        
        public float y;
        
        public __KeyButton_MouseUpEvent(short button, short shift, float x, float y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }
    
    /// <summary>
    /// KeyButton の KeyDownEvent イベントに関連付けられているデータを保持します。
    /// </summary>
    public class __KeyButton_KeyDownEvent
    {
        
        /// <summary>
        /// Both fields are written back to the control by KeyDown, so a handler that changes
        /// keyCode changes the value the control sees.
        /// </summary>
        public short keyCode;
        
        public short shift;
        
        public __KeyButton_KeyDownEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }
    
    /// <summary>
    /// KeyButton の KeyUpEvent イベントに関連付けられているデータを保持します。
    /// </summary>
    public class __KeyButton_KeyUpEvent
    {
        
        /// <summary>
        /// Filled from and copied back to the control's KeyUp arguments in the same way as the
        /// KeyDown data.
        /// </summary>
        public short keyCode;
        
        public short shift;
        
        public __KeyButton_KeyUpEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }
    
    /// <summary>
    /// KeyButton の KeyPressEvent イベントに関連付けられているデータを保持します。
    /// </summary>
    public class __KeyButton_KeyPressEvent
    {
        
        /// <summary>
        /// The single by-reference argument of KeyPress; a handler's new value here is written back
        /// to the control.
        /// </summary>
        public short keyAscii;
        
        public __KeyButton_KeyPressEvent(short keyAscii)
        {
            this.keyAscii = keyAscii;
        }
    }
    
    /// <summary>
    /// AxKeyButton のイベントを受け取り AxKeyButton に送る際に使用されます。このクラスを使用して、AxKeyButton から発生したイベントを
    /// 拡張および処理することができます。
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxKeyButtonEventMulticaster : VideoCapKey.__KeyButton
    {
        
        /// <summary>
        /// The wrapper that owns this sink; every forwarded event goes to this object's Raise
        /// methods and names it as sender.
        /// </summary>
        private AxKeyButton parent;
        
        public AxKeyButtonEventMulticaster(AxKeyButton parent)
        {
            this.parent = parent;
        }
        
        /// <summary>
        /// COM calls this when the control fires its click event; it has no arguments, so only a
        /// new EventArgs is passed on.
        /// </summary>
        public virtual void CLick()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnCLickEvent(this.parent, e);
        }
        
        /// <summary>
        /// The by-reference arguments let the control read values back: they are wrapped, the
        /// handlers run, then each is overwritten from the event-data object.
        /// </summary>
        public virtual void MouseDown(ref short button, ref short shift, ref float x, ref float y)
        {
            __KeyButton_MouseDownEvent e = new __KeyButton_MouseDownEvent(button, shift, x, y);
            this.parent.RaiseOnMouseDownEvent(this.parent, e);
            // Copying back after the Raise call returns means the last handler that changed a
            // field decides the value; with no handlers the original values are written back
            // unchanged.
            button = e.button;
            shift = e.shift;
            x = e.x;
            y = e.y;
        }
        
        /// <summary>
        /// Same wrap, raise and copy-back sequence as MouseDown, for mouse-move notifications.
        /// </summary>
        public virtual void MouseMove(ref short button, ref short shift, ref float x, ref float y)
        {
            __KeyButton_MouseMoveEvent e = new __KeyButton_MouseMoveEvent(button, shift, x, y);
            this.parent.RaiseOnMouseMoveEvent(this.parent, e);
            button = e.button;
            shift = e.shift;
            x = e.x;
            y = e.y;
        }
        
        /// <summary>
        /// Same wrap, raise and copy-back sequence as MouseDown, for button-release notifications.
        /// </summary>
        public virtual void MouseUp(ref short button, ref short shift, ref float x, ref float y)
        {
            __KeyButton_MouseUpEvent e = new __KeyButton_MouseUpEvent(button, shift, x, y);
            this.parent.RaiseOnMouseUpEvent(this.parent, e);
            button = e.button;
            shift = e.shift;
            x = e.x;
            y = e.y;
        }
        
        /// <summary>
        /// No arguments to return, so nothing is copied back after raising MouseIn.
        /// </summary>
        public virtual void MouseIn()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnMouseIn(this.parent, e);
        }
        
        /// <summary>
        /// Mirrors MouseIn for the pointer leaving the control.
        /// </summary>
        public virtual void MouseOut()
        {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnMouseOut(this.parent, e);
        }
        
        /// <summary>
        /// Wraps the key code and shift value, raises KeyDownEvent, then returns any values
        /// handlers changed to the control.
        /// </summary>
        public virtual void KeyDown(ref short keyCode, ref short shift)
        {
            __KeyButton_KeyDownEvent e = new __KeyButton_KeyDownEvent(keyCode, shift);
            this.parent.RaiseOnKeyDownEvent(this.parent, e);
            keyCode = e.keyCode;
            shift = e.shift;
        }
        
        /// <summary>
        /// Same sequence as KeyDown, raising KeyUpEvent.
        /// </summary>
        public virtual void KeyUp(ref short keyCode, ref short shift)
        {
            __KeyButton_KeyUpEvent e = new __KeyButton_KeyUpEvent(keyCode, shift);
            this.parent.RaiseOnKeyUpEvent(this.parent, e);
            keyCode = e.keyCode;
            shift = e.shift;
        }
        
        /// <summary>
        /// Wraps the single key value, raises KeyPressEvent, and writes the possibly changed value
        /// back to the control.
        /// </summary>
        public virtual void KeyPress(ref short keyAscii)
        {
            __KeyButton_KeyPressEvent e = new __KeyButton_KeyPressEvent(keyAscii);
            this.parent.RaiseOnKeyPressEvent(this.parent, e);
            keyAscii = e.keyAscii;
        }
    }

    /// <summary>
    /// AxKeyButton の __KeyButton_KeyDownEventHandler イベントを処理するメソッドを表します。
    /// </summary>
    public delegate void __KeyButton_KeyDownEventHandler(object sender, __KeyButton_KeyDownEvent e);
    
    /// <summary>
    /// AxKeyButton の __KeyButton_KeyPressEventHandler イベントを処理するメソッドを表します。
    /// </summary>
    public delegate void __KeyButton_KeyPressEventHandler(object sender, __KeyButton_KeyPressEvent e);
    
    /// <summary>
    /// AxKeyButton の __KeyButton_KeyUpEventHandler イベントを処理するメソッドを表します。
    /// </summary>
    public delegate void __KeyButton_KeyUpEventHandler(object sender, __KeyButton_KeyUpEvent e);
    
    /// <summary>
    /// AxKeyButton の __KeyButton_MouseDownEventHandler イベントを処理するメソッドを表します。
    /// </summary>
    public delegate void __KeyButton_MouseDownEventHandler(object sender, __KeyButton_MouseDownEvent e);
    
    /// <summary>
    /// AxKeyButton の __KeyButton_MouseMoveEventHandler イベントを処理するメソッドを表します。
    /// </summary>
    public delegate void __KeyButton_MouseMoveEventHandler(object sender, __KeyButton_MouseMoveEvent e);
    
    /// <summary>
    /// AxKeyButton の __KeyButton_MouseUpEventHandler イベントを処理するメソッドを表します。
    /// </summary>
    public delegate void __KeyButton_MouseUpEventHandler(object sender, __KeyButton_MouseUpEvent e);
}
#pragma warning restore 1591
