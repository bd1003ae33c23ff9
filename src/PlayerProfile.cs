/*
 * Holds the player's profile: four scalar fields plus a keyed option dictionary, stored as XML
 * under the IXREVIOPlayerProfile root. CalrivanObject's Load and Save drive XmlSerializer, which
 * calls ReadXml and WriteXml here. SetOption raises ProfileOptionChanged only when a value
 * actually changes, and GetOption needs an exact runtime type, so the types seeded by the
 * constructor and SetDefaults decide which T reads each key.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using PelleVo.Calrivan;
using PelleVo.Utilities;

namespace PelleVo
{
	// Filenames must be default_plr_profile.xml in game/data/profiles
	[XmlRoot("IXREVIOPlayerProfile", Namespace = "", IsNullable = true)]
	public class PlayerProfile : CalrivanObject<PlayerProfile>, Saveable, IXmlSerializable
	{
		private event EventHandler<EventArguments<string>> ProfileOptionChangedEvent;
		
		public event EventHandler<EventArguments<string>> ProfileOptionChanged
		{
			add { ProfileOptionChangedEvent += value; }
			remove { ProfileOptionChangedEvent -= value; }
		}

		public int env_interfaces;
		public int object_id = -1;
		public string player_name = "default_plr_profile";
		public int profile_version = 1;
		public ObjectDictionary profile_data;

		/// <summary>
		/// Runs after the field initializers, so a new instance holds zeros and empty strings
		/// rather than the initializer values; SetDefaults supplies real defaults.
		/// </summary>
		public PlayerProfile()
		{
			profile_data = new ObjectDictionary();

			env_interfaces = 0;
			object_id = 0;
			player_name = "";
			profile_version = 0;

			profile_data["Music_Volume"] = 0.0f;
			profile_data["SoundFX_Volume"] = 0.0f;
			profile_data["language"] = "";
			profile_data["Rumble_Strength"] = 0;
			profile_data["Difficulty"] = 0;
			profile_data["Movement"] = 0;
			profile_data["PlayerOneSensitivity"] = 0.0f;
			profile_data["PlayerTwoSensitivity"] = 0.0f;
			profile_data["Controller_Config"] = 0;
			profile_data["safe_zone"] = "";
			profile_data["singleplayer_controller_guid"] = "";
			profile_data["player_two_controller_guid"] = "";
		}

		public void Save()
		{
			// The directory prefix is joined with no separator, so game_profile_directory must end
			// with one. A file that could not be written throws, so the profile is not taken as
			// saved.
			if(!Save(Program.game_profile_directory + "data/profiles/default_plr_profile.xml"))
			{
				throw new System.IO.IOException("The player profile could not be written");
			}
		}

		/// <summary>
		/// Equals on boxed values also compares type, so storing 1.0f under a key holding int 1
		/// counts as a change and makes the key a float. The event carries only the key.
		/// </summary>
		public bool SetOption<T>(string key, object value)
		{
			if (profile_data.ContainsKey(key) && profile_data[key].Equals(value))
			{
				// Value unchanged, don't do any sort of update
				return false;
			}

			profile_data[key] = value;
			if (ProfileOptionChangedEvent != null)
			{
				ProfileOptionChangedEvent(this, new EventArguments<string>(key));
			}
			return true;
		}

		/// <summary>
		/// With Rumble_Strength stored as int 3, GetOption&lt;int&gt; gives 3 but
		/// GetOption&lt;float&gt; gives 0. A missing key gives default(T), null for string.
		/// </summary>
		public T GetOption<T>(string key)
		{
			if (profile_data.ContainsKey(key) && profile_data[key].GetType() == typeof(T))
			{
				return (T)profile_data[key];
			}

			return default(T);
		}

		/// <summary>
		/// Overwrites only the listed keys; other keys already in profile_data are kept.
		/// </summary>
		public void SetDefaults()
		{
			env_interfaces = 0;
			// Default Profile is always the lowest object ID
			object_id = -1;
			player_name = "default_plr_profile";
			profile_version = 1;

			profile_data["Music_Volume"] = 1.0f;
			profile_data["SoundFX_Volume"] = 1.0f;
			profile_data["language"] = "us";
			profile_data["Rumble_Strength"] = 3;
			profile_data["Difficulty"] = 1;
			profile_data["Movement"] = 0;
			profile_data["PlayerOneSensitivity"] = 1.0f;
			profile_data["PlayerTwoSensitivity"] = 1.0f;
			profile_data["Controller_Config"] = 0;
			profile_data["safe_zone"] = "0.850000,0.850000,0.000000";
			profile_data["singleplayer_controller_guid"] = "mousekb";
			profile_data["player_two_controller_guid"] = "mousekb";
		}

		#region Saveable Members

		public bool CheckErrors()
		{
			return false;
		}

		public SaveError GetErrors()
		{
			string title = Translate.GetString("shared_controller_error_title");

			SaveError error = new SaveError(title);

			// Both guids "pad1" add the shared-controller error; both "mousekb" do not.
			if (this.GetOption<string>("singleplayer_controller_guid") != "mousekb"
				&& this.GetOption<string>("singleplayer_controller_guid") != ""
				&& this.GetOption<string>("singleplayer_controller_guid") == this.GetOption<string>("player_two_controller_guid"))
			{
				error.AddError("- " + Translate.GetString("shared_controller_error_text"));
			}

			return error;
		}

		#endregion

		#region IXmlSerializable Members

		public XmlSchema GetSchema()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void ReadXml(XmlReader reader)
		{
			if (reader.IsEmptyElement)
			{
				reader.Read();
				return;
			}

			reader.Read();

			// Element names are matched at any depth until the root's end tag. Each
			// ReadElementContentAs call consumes its element, and Read steps over whitespace and
			// unknown nodes one at a time. NamedOptionMap.ReadXml must leave the reader past
			// profile_data, or the loop meets that element again.
			while (!(reader.Name.Equals("IXREVIOPlayerProfile") && (reader.NodeType == XmlNodeType.EndElement)))
			{
				if (reader.Name.Equals("env_interfaces"))
				{
					env_interfaces = reader.ReadElementContentAsInt();
				}
				else if (reader.Name.Equals("object_id"))
				{
					object_id = reader.ReadElementContentAsInt();
				}
				else if (reader.Name.Equals("player_name"))
				{
					player_name = reader.ReadElementContentAsString();
				}
				else if (reader.Name.Equals("profile_version"))
				{
					profile_version = reader.ReadElementContentAsInt();
				}
				else if (reader.Name.Equals("profile_data"))
				{
					NamedOptionMap option_map = new NamedOptionMap();
					option_map.ReadXml(reader);
					profile_data.FromNamedObjectMap(option_map);
				}
				else
				{
					reader.Read();
				}
			}
			
			// Consumes the root's end tag so the serializer resumes after this profile.
			reader.ReadEndElement();
		}

		public void WriteXml(XmlWriter writer)
		{
			// IXREVIOPlayerProfile is the root element and written by the serializer
			
			writer.WriteStartElement("env_interfaces");
			writer.WriteValue(this.env_interfaces);
			writer.WriteEndElement();

			writer.WriteStartElement("object_id");
			writer.WriteValue(this.object_id);
			writer.WriteEndElement();

			writer.WriteStartElement("player_name");
			writer.WriteValue(this.player_name);
			writer.WriteEndElement();

			writer.WriteStartElement("profile_version");
			writer.WriteValue(this.profile_version);
			writer.WriteEndElement();

			writer.WriteStartElement("profile_data");
			profile_data.WriteXml(writer);
			writer.WriteEndElement();
		}

		#endregion
	}
}
