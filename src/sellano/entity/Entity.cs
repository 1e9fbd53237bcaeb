/*
 * Holds the data of one web resource: its address, request method, post data, headers, content
 * type, body and media details such as length, size and running time. It notifies bound listeners
 * through INotifyPropertyChanged, but only the Name, ContentType, Rate, FormatTime, Progress,
 * Speed and State setters raise the event; the other setters change their fields silently.
 * Equality and hashing go by URL alone. GetExtension works out a file extension through a chain of
 * fallbacks. The constructor calls Startup.EnsureInitialized before the partial OnCreated hook
 * runs.
 */
using System.Collections.Generic;
using System.Text;
using System;
using System.ComponentModel;
using y;
using sellano.utils;
namespace sellano.entity
{
	public partial class Entity : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string propertyName)
		{
			// The event is null while no handler is subscribed, so this check keeps a notifying
			// setter from throwing on an unbound instance.
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		public int ID
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		public string URL
		{
			get
			{
				return this.url;
			}
			set
			{
				this.url = value;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
				// The event is raised after the field is assigned, so a handler that reads Name
				// back sees the new value.
				this.OnPropertyChanged(bs.dbk(3410));
			}
		}

		public string Method
		{
			get
			{
				return this.method;
			}
			set
			{
				this.method = value;
			}
		}

		public string ContentType
		{
			get
			{
				return this.contentType;
			}
			set
			{
				this.contentType = value;
				this.OnPropertyChanged(bs.dbk(13000));
			}
		}

		public long Length
		{
			get
			{
				return this.length;
			}
			set
			{
				this.length = value;
			}
		}

		/// <summary>
		/// The value is computed from Length on each read, as plain digits with no unit. Neither
		/// this property nor Length raises a change event, so a binding to it refreshes only when
		/// it is read again.
		/// </summary>
		public string FormatLength
		{
			get
			{
				return this.Length.ToString();
			}
		}

		public byte[] PostData
		{
			get
			{
				return this.postData;
			}
			set
			{
				this.postData = value;
			}
		}

		public string Rate
		{
			get
			{
				return this.rate;
			}
			set
			{
				this.rate = value;
				this.OnPropertyChanged(bs.dbk(13026));
			}
		}

		public string FormatTime
		{
			get
			{
				return this.formatTime;
			}
			set
			{
				this.formatTime = value;
				this.OnPropertyChanged(bs.dbk(6688));
			}
		}

		public string Progress
		{
			get
			{
				return this.progress;
			}
			set
			{
				this.progress = value;
				this.OnPropertyChanged(bs.dbk(2646));
			}
		}

		public string Speed
		{
			get
			{
				return this.speed;
			}
			set
			{
				this.speed = value;
				this.OnPropertyChanged(bs.dbk(3522));
			}
		}

		/// <summary>
		/// State reads and writes the field named status.
		/// </summary>
		public string State
		{
			get
			{
				return this.status;
			}
			set
			{
				this.status = value;
				this.OnPropertyChanged(bs.dbk(236));
			}
		}

		public Dictionary<string, string> Headers
		{
			get
			{
				return this.headers;
			}
			set
			{
				this.headers = value;
			}
		}

		public Encoding Encoding
		{
			get
			{
				return this.encoding;
			}
			set
			{
				this.encoding = value;
			}
		}

		public byte[] Body
		{
			get
			{
				return this.body;
			}
			set
			{
				this.body = value;
			}
		}

		public EntityEnum Type
		{
			get
			{
				return this.type;
			}
			set
			{
				this.type = value;
			}
		}

		/// <summary>
		/// Width and Height are stored in videoWidth and videoHeight.
		/// </summary>
		public int Width
		{
			get
			{
				return this.videoWidth;
			}
			set
			{
				this.videoWidth = value;
			}
		}

		public int Height
		{
			get
			{
				return this.videoHeight;
			}
			set
			{
				this.videoHeight = value;
			}
		}

		public string AudioFormat
		{
			get
			{
				return this.audioFormat;
			}
			set
			{
				this.audioFormat = value;
			}
		}

		public string VideoFormat
		{
			get
			{
				return this.videoFormat;
			}
			set
			{
				this.videoFormat = value;
			}
		}

		public TimeSpan Time
		{
			get
			{
				return this.time;
			}
			set
			{
				this.time = value;
			}
		}

		/// <summary>
		/// Equality goes by URL alone, so two entities caught with the same address count as one
		/// resource in sets and lookups, whatever their headers, body or state. Null or another
		/// type is never equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			Entity other = obj as Entity;
			return other != null && this.URL == other.URL;
		}

		/// <summary>
		/// This returns the URL as it is, which can be null.
		/// </summary>
		public override string ToString()
		{
			return this.URL;
		}

		public override int GetHashCode()
		{
			// This agrees with Equals, so equal entities hash alike. A null URL hashes to 0, and
			// two entities with null URLs count as equal, since null == null is true for strings.
			return this.URL == null ? 0 : this.URL.GetHashCode();
		}

		/// <summary>
		/// A result from the content type wins. The URL is tried only when that result is null or
		/// empty, and a fixed fallback is used only when both are. For example, an unknown content
		/// type with no extension in the URL gives one value for VIDEO and another for every other
		/// Type.
		/// </summary>
		public string GetExtension()
		{
			string text = Mime.GetMime(this.ContentType);
			if (string.IsNullOrEmpty(text))
			{
				text = Mime.GetUrlExtension(this.URL);
				if (string.IsNullOrEmpty(text))
				{
					if (this.Type == EntityEnum.VIDEO)
					{
						text = bs.dbk(88);
					}
					else
					{
						text = bs.dbk(13038);
					}
				}
			}
			return text;
		}

		partial void OnCreated(Entity instance);

		public Entity()
		{
			// Initialization runs first, so the OnCreated hook sees it done. If no other part of
			// the class implements OnCreated, the call does nothing.
			Startup.EnsureInitialized();
			OnCreated(this);
		}

		/// <summary>
		/// Fields start at their defaults: null references, zero numbers, TimeSpan.Zero and the
		/// zero value of EntityEnum.
		/// </summary>
		private int id;

		private string name;

		private string formatTime;

		private string progress;

		private string speed;

		private string status;

		private string rate;

		private string contentType;

		private long length;

		private byte[] postData;

		private Dictionary<string, string> headers;

		private Encoding encoding;

		private byte[] body;

		private EntityEnum type;

		private int videoWidth;

		private int videoHeight;

		private string audioFormat;

		private string videoFormat;

		private TimeSpan time;

		private string url;

		private string method;
	}
}
