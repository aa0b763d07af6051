/*
 * Counts down from 10 each second while the page is shown, showing each value in a label. At "0"
 * it plays a whistle and makes the exercise page, wrapped in a navigation page, the app's main
 * page, passing on this page's binding context.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Timers;

namespace GetApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Contador : ContentPage
	{
		System.Timers.Timer timer;
		int count = 10;
		MostrarEjercicio mej=new MostrarEjercicio();
		public Contador ()
		{
			InitializeComponent ();
		}

		void Timer_Elapsed (object sender, System.Timers.ElapsedEventArgs e)
		{
			if (count > 0)
			{
				count--;
				// Timer ticks arrive on a worker thread, so label and navigation updates are
				// posted to the main thread.
				Device.BeginInvokeOnMainThread(()=>{
					lblCountdown.Text = count.ToString ();
				if(lblCountdown.Text=="0"){

							Xamarin.Forms.DependencyService.Get<IAudio>().PlayAudioFile("silbato.mp3");
					mej.BindingContext = this.BindingContext as Ejercicio;
					Xamarin.Forms.Application.Current.MainPage = new NavigationPage(mej);
								
				}
				});
			}

		}

		void ContentPage_Appearing (object sender, System.EventArgs e)
		{
			timer = new System.Timers.Timer ();
			timer.Interval = 1000;
			timer.Elapsed += Timer_Elapsed;
			timer.Start ();
		}

		void ContentPage_Disappearing (object sender, System.EventArgs e)
		{
			timer.Stop ();
		}
	}
}
