using Android.Content;
using Android.Net;
using Plugin.TextToSpeech;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Android.App;

namespace GetApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MostrarEjercicio : ContentPage
    {
        /// <summary>
        /// Maps exercise names to video ids; one instance serves every click on this page.
        /// </summary>
        Videos idvideo = new Videos();
        public MostrarEjercicio()
        {
            InitializeComponent();
            
        }
        //Codigo para que el celular hable cuando se abre la página
        public async void Hablar()
        {
            // Speaks the label texts, so it reads whatever the bindings have filled in by the time
            // the page appears.
            await CrossTextToSpeech.Current.Speak("Porfavor comienze con sus " + lblCantidad.Text + " " + lblEjercicio.Text);
        }
        private void ContentPage_Appearing(object sender, EventArgs e)
        {
            // Not awaited: the page keeps loading while speech runs, and speech exceptions are not
            // caught here.
            Hablar();
        }

        //Metodo para reproducir el video
        private void ImageButton_Clicked(object sender, EventArgs e)
        {
            //Variable que nos ayuda a ir de un Activiy a otro
            Intent intent = new Intent();

            //Llevarme a otro lugar despues de los explecificado (la reproduccion)
            intent.SetAction(Intent.ActionView);
            //Cambio de manera dinamica para mandar al video correspondiente
            intent.SetData(Android.Net.Uri.Parse("https://www.youtube.com/watch?v=" + idvideo.Video(lblEjercicio.Text)));
            // Started from the application context rather than an activity, so the intent needs
            // a new task of its own.
            intent.AddFlags(ActivityFlags.NewTask);
            Android.App.Application.Context.StartActivity(intent);
        }

        
        //Eliminar Registro
        private void Button_Clicked(object sender, EventArgs e)
        {
            CatalagoEjercicio cat = new CatalagoEjercicio();
            // If the binding context is not an Ejercicio, the cast yields null and that null is
            // passed to Eliminar.
            cat.Eliminar(this.BindingContext as Ejercicio);
            // Replaces the whole navigation stack with a fresh menu, so Back cannot return to the
            // deleted exercise.
            Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new MainPage());
        }
    }

    
    //Metodo para escoger la busqueda del video
    public class Videos
    {
        public string Video(String ejercicio)
        {
            string video;
            // The match is exact and case-sensitive, accents included, so the label text must
            // equal one of these names character for character.
            switch (ejercicio)
            {
                
                case "Puente": 
                    video = "d7x_7X8aYeg";
                    break;

                case "Sentadilla en pared": 
                    video = "a0J1ih4P-0I";
                    break;

                case "Flexión y rotación":
                    video = "XwjKdNHYJ18";
                    break;

                case "Flexiones escalonadas":
                    video = "ghRB1w1Qx3o";
                    break;

                case "Flexiones en la pared":
                    video = "EPagKkfjI8Q";
                    break;

                case "Abdominales":
                    video = "tiTDIaBIWqU";
                    break;

                case "Flexiones en diamante":
                    video = "T4Ms8SFfK9I";
                    break;

                case "Step en silla":
                    video = "aajhW7DD1EA";
                    break;

                case "Tablón":
                    video = "GvW_D4dqj9Q";
                    break;

                case "Butt bridge":
                    video = "eedJTiasudk";
                    break;

                case "Zancada cruzada":
                    video = "1vonk0b2K08";
                    break;

                case "Zancada frontal":
                    video = "6w6i7nzIVi8";
                    break;

                case "Zancada lateral":
                    video = "l3U5-c7xpho";
                    break;

                case "Sentadillas con salto":
                    video = "zDibcJiQ1uI";
                    break;

                case "Elevaciones de piernas":
                    video = "7dHQ_sz2cZE";
                    break;

                case "Saltos de tijera":
                    video = "2P2_TjzqGLQ";
                    break;

                case "Flexiones":
                    video = "cuOi7MXBHmY";
                    break;

                case "Burpees":
                    video = "Uy2nUNX38xE";
                    break;

                case "Tríceps en silla":
                    video = "aX093Pr3TLY";
                    break;

                case "Elevaciones de rodillas":
                    video = "BG-9o9kKgX0";
                    break;


                // Unknown names still produce a link, built with "error" in place of a video id.
                default: video = "error";
                    break;
            }
            return video;
        }
    }
}
