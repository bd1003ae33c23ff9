/*
 * Connects the language settings views to the stored "language" option. Initialise must run once
 * before Update or the handlers are used. It builds the views, registers SetDefaults under the
 * "Language" key, adds a language tab and puts the summary view into the existing "summary_tab",
 * and then wires up the events. Edits from the view are written to the parameter manager, and its
 * change notification calls Update to refresh both views.
 */
using System;

using PelleVo.Language;
using PelleVo.Utilities;
using PelleVo.Views;
using PelleVo.Views.Simple;

namespace PelleVo {   
    public class LanguageSettingsController : Controller, Observer{
        private SimpleLanguageView language_view;
        private SummaryLanguageView summary_view;
        private ApplicationParametersManager application_parameters_controller;

        public LanguageSettingsController() { }

        public bool Initialise() {
            language_view = new SimpleLanguageView();
            summary_view = new SummaryLanguageView();

            language_view.Initialise();

            Managers.default_handler_manager.RegisterDefaultHandler( "Language", SetDefaults );

            application_parameters_controller = Managers.application_parameters_manager;

            SettingsManager settings_manager = Managers.settings_manager;

            SettingView settings_view = new SettingView( "language_tab", new VerticalFlowLayoutView() );
            Translate.TranslateControls( settings_view, "ui" );    
            
            settings_manager.AddMainView( settings_view );
            settings_view.AddControl( language_view );
            settings_manager.GetSettingView( "summary_tab" ).AddControl( summary_view );

            Controllers.RegisterController<LanguageSettingsController>( this );

            // Syncs the views before the handlers are attached, so OnLanguageChanged is not yet
            // subscribed during this first SetLanguage call.
            Update();

            application_parameters_controller.Register( OnParameterChanged );
            language_view.DefaultsClicked += OnDefaultsClicked;
            language_view.LanguageChanged += OnLanguageChanged;

            return true;
        }

        /// <summary>
        /// Refreshes on every parameter change, not only language, because the key carried in e is
        /// not checked.
        /// </summary>
        private void OnParameterChanged( object sender, EventArguments<string> e ) {
            Update();            
        }

        private void OnDefaultsClicked( object sender, EventArgs e ) {
            // Calls SetDefaults indirectly, through the handler registered under the same
            // "Language" key.
            Managers.default_handler_manager.InvokeDefaultHandler( "Language" );
        }

        public void Update() {
            // Both views receive the option as an int.
            language_view.SetLanguage( application_parameters_controller.GetOption<int>( "language" ) );        
            summary_view.SetLanguage( application_parameters_controller.GetOption<int>( "language" ) );
        }        

        public void OnLanguageChanged( object sender, EventArguments<int> args ) {
            application_parameters_controller.SetOption<int>( "language", args.value );
        }

        public void SetDefaults( DefaultArguments args ) {
            application_parameters_controller.SetDefaultLanguage();
            Update();
        }
    }
}
