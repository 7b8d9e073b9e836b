/*
 * Lets the user edit and save the stored domain. The field starts with the saved value, Save is
 * disabled whenever the field is empty, and saving writes the text and closes this screen.
 */
using System;
using Android.App;
using Android.OS;
using Android.Text;
using Android.Widget;

namespace CybeFen
{
    [Activity(Label = "SettingsActivity", Theme = "@android:style/Theme.Holo.Light.NoActionBar")]
    public class SettingsActivity : Activity
    {
        private Button btnSave;
        private EditText etDomain;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Settings);

            btnSave = FindViewById<Button>(Resource.Id.btnSave);
            etDomain = FindViewById<EditText>(Resource.Id.etDomain);
            etDomain.Text = Settings.DomainSetting;
            etDomain.TextChanged += DomainTextChanged;
            // The TextChanged handler is attached only after the prefill, so this starting state
            // has to be set directly here.
            btnSave.Enabled = !string.IsNullOrEmpty(etDomain.Text);

            btnSave.Click += SaveClicked;
        }

        private void DomainTextChanged(object sender, TextChangedEventArgs e)
        {
            btnSave.Enabled = etDomain.Text.Length > 0;
        }

        private void SaveClicked(object sender, EventArgs e)
        {
            Settings.DomainSetting = etDomain.Text;
            Finish();
        }
    }
}
