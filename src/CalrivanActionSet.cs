using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace PelleVo {
    // As this needs to be unique across all Calrivan action sets, I thought a game
    // action containing a dictionary of calrivan controller types and their inputs would be simplest.
    // although this does introduce the issue that one is required to loop through the whole range of
    // bindings to detect a duplication.  Consider this implementation when connecting to calrivan ui to
    // determine if a control is already bound to an action.  The alternative is to create a list of
    // bindings where each binding is completely unique.  which of the two is best?

    public class CalrivanActionSet : IXmlSerializable {

        /// <summary>
        /// Action name, then controller type, then binding. Each action holds at most one binding
        /// per controller type.
        /// </summary>
        private Dictionary<string, Dictionary<string, CalrivanActionSetBinding>> action_set;

        public CalrivanActionSet() {
            action_set = new Dictionary<string, Dictionary<string, CalrivanActionSetBinding>>();
        }

        private string name;

        public string Name {
            get {
                return name;
            }
            set {
                name = value;
            }
        }

        public void AddBinding( string action, CalrivanActionSetBinding binding ) {
            if ( !action_set.ContainsKey( action ) ) {
                action_set[action] = new Dictionary<string, CalrivanActionSetBinding>();
            }

            // A second binding for the same action and controller type replaces the first.
            action_set[action][binding.calrivan_controller_type] = binding;
        }

        /// <summary>
        /// The action must already exist. An unknown action throws KeyNotFoundException; only an
        /// unknown controller type returns null.
        /// </summary>
        public CalrivanActionSetBinding GetBinding( string action, string calrivan_controller_type ) {
            if ( action_set[action].ContainsKey( calrivan_controller_type ) ) {
                return action_set[action][calrivan_controller_type];
            }

            return null;
        }

        public bool ContainsBinding( string action, string calrivan_controller_type ) {
            return action_set.ContainsKey( action ) && action_set[action].ContainsKey( calrivan_controller_type );
        }

        /// <summary>
        /// Scans every binding. When several actions share the input, the first one found is
        /// returned. Returns null when none match.
        /// </summary>
        public string GetAction( string calrivan_controller_type, string input ) {
            foreach ( KeyValuePair<string, Dictionary<string, CalrivanActionSetBinding>> action in action_set ) {
                foreach ( KeyValuePair<string, CalrivanActionSetBinding> controller_bindings in action.Value ) {
                    if ( controller_bindings.Value.calrivan_controller_type.Equals( calrivan_controller_type ) &&
                         controller_bindings.Value.input.Equals( input ) ) {
                        return action.Key;
                    }
                }
            }

            return null;
        }

        public XmlSchema GetSchema() {
            return null;
        }

        public void ReadXml( XmlReader reader ) {
            // Read captured before Read moves past the element, because an empty element has no
            // end tag for the loop to find.
            bool is_empty = reader.IsEmptyElement;

            reader.Read();

            if ( is_empty ) {
                return;
            }

            string action = null;

            // Stops on the closing mabinput_control_action_set tag. ReadEndElement then consumes
            // it.
            while ( !( reader.Name.Equals( "mabinput_control_action_set" ) &&
                reader.NodeType == XmlNodeType.EndElement ) ) {
                // There only is one set so no real need to store
                // this for the moment.
                if ( reader.Name.Equals( "set_name" ) ) {
                    Name = reader.ReadElementContentAsString();
                }
                else if ( reader.Name.Equals( "action_name" ) ) {
                    action = reader.ReadElementContentAsString();
                    // A repeated action_name starts that action again with an empty dictionary,
                    // dropping the bindings read before it.
                    action_set[action] = new Dictionary<string, CalrivanActionSetBinding>();
                }
                else if ( reader.Name.Equals( "controller_maps" ) ) {
                    string input = null;
                    string calrivan_controller = null;

                    // The loop enters on the controller_maps start tag itself. That tag falls to
                    // the plain Read below. An empty element has no end tag, so the loop is skipped.
                    bool is_empty_maps = reader.IsEmptyElement;
                    while ( !is_empty_maps && !( reader.Name.Equals( "controller_maps" ) &&
                          reader.NodeType == XmlNodeType.EndElement ) ) {
                        if ( reader.Name.Equals( "controller_class_id" ) ) {
                            calrivan_controller = reader.ReadElementContentAsString();
                        }
                        else if ( reader.Name.Equals( "controller_input_name" ) ) {
                            input = reader.ReadElementContentAsString();
                        }
                        else {
                            reader.Read();
                        }

                        // At this stage we might not be reading in input->calrivan->action in the correct order
                        // so the control input, action will not exist.  It is for practical purposes safe to say
                        // that the control name and calrivan controller type will both be filled and a binding
                        // will be created.
                        if ( !string.IsNullOrEmpty( input ) && !string.IsNullOrEmpty( calrivan_controller ) ) {
                            CalrivanActionSetBinding binding = new CalrivanActionSetBinding();
                            binding.input = input;
                            binding.calrivan_controller_type = calrivan_controller;

                            // An action_name must come before its controller_maps. If none has,
                            // action is null and this indexing throws.
                            action_set[action][calrivan_controller] = binding;

                            // Cleared so the next entry's pair starts empty. Either element may
                            // come first within an entry.
                            input = null;
                            calrivan_controller = null;
                        }
                    }

                    // Steps past the closing controller_maps tag, or the empty element, so the
                    // outer loop does not branch on it again.
                    reader.Read();
                }
                else {

                    reader.Read();
                }
            }

            reader.ReadEndElement();
        }

        /// <summary>
        /// Layout: mabinput_control_action_set &gt; entry &gt; set_name, control_actions &gt; entry
        /// &gt; action_name, controller_maps &gt; entry &gt; controller_class_id,
        /// controller_input_name.
        /// </summary>
        public void WriteXml( XmlWriter writer ) {

            writer.WriteStartElement( "mabinput_control_action_set" );

            // Only a single set is written.
            writer.WriteStartElement( "entry" );

            writer.WriteStartElement( "set_name" );
            writer.WriteValue( Name );
            writer.WriteEndElement();

            writer.WriteStartElement( "control_actions" );

            foreach ( KeyValuePair<string, Dictionary<string, CalrivanActionSetBinding>> action_set_object in action_set ) {
                writer.WriteStartElement( "entry" );

                writer.WriteStartElement( "action_name" );
                writer.WriteValue( action_set_object.Key );
                writer.WriteEndElement();

                writer.WriteStartElement( "controller_maps" );

                foreach ( KeyValuePair<string, CalrivanActionSetBinding> calrivan_binding in action_set_object.Value ) {
                    writer.WriteStartElement( "entry" );

                    writer.WriteStartElement( "controller_class_id" );
                    writer.WriteValue( calrivan_binding.Value.calrivan_controller_type );
                    writer.WriteEndElement();

                    writer.WriteStartElement( "controller_input_name" );
                    writer.WriteValue( calrivan_binding.Value.input );
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                }

                // Closes controller_maps. The next end closes that action's entry.
                writer.WriteEndElement();

                writer.WriteEndElement();
            }

            // These three ends close control_actions, the outer entry and
            // mabinput_control_action_set, in that order.
            writer.WriteEndElement();

            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        public IEnumerable<string> GetActions() {
            return action_set.Keys;
        }

        public System.Collections.Generic.List<string> GetActions( string calrivan_controller_type ) {
            List<string> actions = new List<string>();

            foreach ( KeyValuePair<string, Dictionary<string, CalrivanActionSetBinding>> action in action_set ) {
                foreach ( KeyValuePair<string, CalrivanActionSetBinding> controller_bindings in action.Value ) {
                    if ( controller_bindings.Value.calrivan_controller_type.Equals( calrivan_controller_type ) ) {
                        actions.Add( action.Key );
                        // Stops after the first match, so each action is listed once even if
                        // several bindings match.
                        break;
                    }
                }
            }

            return actions;
        }

        public IEnumerable<CalrivanActionSetBinding> GetBindings( string action ) {
            // The action must exist, or KeyNotFoundException is thrown.
            return action_set[action].Values;
        }

        public static CalrivanActionSet Load( string file ) {
            CalrivanStream<CalrivanActionSet> stream_source = new CalrivanStream<CalrivanActionSet>();
            CalrivanActionSet controller_template = stream_source.Load( file, "action_set" );
            
            return controller_template;
        }

        public void Save( string file ) {
            CalrivanStream<CalrivanActionSet> stream_source = new CalrivanStream<CalrivanActionSet>();
            stream_source.SetObject( this );
            stream_source.Save( file, "action_set" );
        }
    }
}
