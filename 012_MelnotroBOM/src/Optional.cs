using System;
using System.ComponentModel;

namespace Melnotro.BOM
{
    /// <summary>
    /// Represents a thread-safe lazy value of type <typeparamref name="T"/>.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <example>
    /// The following example demonstrates an method <c>Write</c> with an optional parameter <c>encoding</c>. If it doesn't present, encoding is taken from the file.
    /// <code>
    /// public void Write(string path, Optional{Encoding} encoding)
    /// {
    ///      using (var file = File.Open(path, FileMode.Open, FileAccess.Write))
    ///      {
    ///           if (encoding.HasValue)
    ///           {
    ///                File.Encoding = encoding;
    ///           }
    ///           
    ///           var writer = new StreamWriter(file, encoding.Value);
    ///           writer.WriteLine("Hello world");
    ///      }
    /// }
    /// 
    /// void Main()
    /// {
    ///      var encoding = new Optional{Encoding}(() =>
    ///      {
    ///          Encoding value;
    ///          if (!TryGetFileEncoding(out value))
    ///          {
    ///             value = null;
    ///          }
    ///          return value;
    ///      });
    ///      
    ///      Write("test.txt", encoding);
    /// }
    /// </code>
    /// </example>
    public sealed class Optional<T> : IOptional<T>, INotifyPropertyChanged, ICopyable<IOptional<T>>
    {
        /// <summary>
        /// Called at most once per stored value unless it throws; after an exception, the next read
        /// of Value retries.
        /// </summary>
        private readonly Func<T> valueFactory;
        private readonly object valueLock = new object();

        private bool hasValue;
        private T value;

        /// <summary>
        /// Initializes a new instance of the <see cref="Optional{T}"/> class.
        /// </summary>
        public Optional()
            : this(ParameterlessValueFactory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Optional{T}"/> class with a pass valueFactory delegate.
        /// </summary>
        /// <param name="valueFactory">Delegate for getting value.</param>
        public Optional([NotNull] Func<T> valueFactory)
        {
            // No null check here: a null factory fails only on the first read of Value.
            this.valueFactory = valueFactory;
        }

        /// <summary>
        /// Gets whether optional has value.
        /// </summary>
        public bool HasValue
        {
            // Reading this never runs the factory. It becomes true after Value is read or after
            // Assign from a source that has a value.
            get { return hasValue; }
        }

        /// <summary>
        /// Gets a value.
        /// </summary>
        public T Value
        {
            get
            {
                // Checked without the lock first, so reads after creation take no lock.
                if (!hasValue)
                {
                    lock (valueLock)
                    {
                        if (!hasValue)
                        {
                            // The value is stored before the flag; reversing the two would let the
                            // unlocked check return an unset value.
                            value = GetValue();
                            hasValue = true;
                        }
                    }
                }
                return value;
            }
        }

        /// <summary>
        /// Occurs when value is being created.
        /// </summary>
        public event EventHandler<OnCreateValueEventArgs> OnCreateValue;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Assigns state of current object with state of other object.
        /// </summary>
        /// <param name="other">Object to get state from.</param>
        public void Assign(IOptional<T> other)
        {
            // Takes no lock and raises no events. other.Value is read only when other already has
            // a value, so other's factory is not triggered. Copying an empty source resets this
            // one, so its own factory runs again on the next read.
            this.hasValue = other.HasValue;
            this.value = this.hasValue ? other.Value : default(T);
        }

        /// <summary>
        /// Copies the state from another object to current.
        /// </summary>
        /// <param name="source">Source object.</param>
        /// <remarks>
        /// In general case, this is the same as <see cref="Assign"/>.
        /// </remarks>
        public void CopyFrom(IOptional<T> source)
        {
            Assign(source);
        }

        /// <summary>
        /// Copies the state of current object to other.
        /// </summary>
        /// <param name="destination">Destination object.</param>
        public void CopyTo(IOptional<T> destination)
        {
            destination.AsCopyable().Assign(this);
        }

        /// <summary>
        /// Runs only on first access. A T without a public parameterless constructor then throws
        /// MissingMethodException.
        /// </summary>
        private static T ParameterlessValueFactory()
        {
            return Activator.CreateInstance<T>();    
        }

        private T GetValue()
        {
            // Called under valueLock while hasValue is still false. A handler that reads Value on
            // the same thread re-enters the lock and calls the factory again.
            var result = valueFactory();
            if (OnCreateValue != null)
            {
                OnCreateValue(this, new OnCreateValueEventArgs(result));
            }

            if (PropertyChanged != null)
            {
                var notifyPropertyChanged = result as INotifyPropertyChanged;
                if (notifyPropertyChanged != null)
                {
                    // Only handlers subscribed at this moment are forwarded. Events from the value
                    // carry the value, not this Optional, as sender.
                    notifyPropertyChanged.PropertyChanged += PropertyChanged;
                }
            }
            return result;
        }

        /// <summary>
        /// Represents event arguments for the <see cref="OnCreateValue" /> operation.
        /// </summary>
        public sealed class OnCreateValueEventArgs : EventArgs
        {
            public OnCreateValueEventArgs(T value)
            {
                Value = value;
            }

            /// <summary>
            /// Gets the value. Exactly the value, gotten from <see cref="Optional{T}.Value"/>.
            /// </summary>
            public T Value { get; private set; }
        }
    }
}
