/*
 * Hands out one shared, lazily created holder of a WCF gallery client. The client is rebuilt over
 * an unsecured WSHttp binding whenever it is missing or not in the Opened state. The endpoint
 * comes from the DORBEVO_GALLERY_URL environment variable, falling back to the helper's default
 * URL.
 */
using System;
using System.ServiceModel;

using dorbevo.TemplateGallery.ObjectModel;
using dorbevo.TemplateGallery.ObjectModel.EF;



namespace GalleryCache
{
    internal class GalleryManagerService
    {
        protected dorbevo.TemplateGallery.Client.GalleryManagerClient galleryClient ;
        #region Singleton

        protected static GalleryManagerService sharedInstance ;

        protected GalleryManagerService ( ) { }

        internal static GalleryManagerService Instance { get { return sharedInstance ?? ( sharedInstance = new GalleryManagerService ( ) ) ; } }

        #endregion

        internal dorbevo.TemplateGallery.IGalleryManagerClient Client
        {
                get
                {
                    if ( this.galleryClient == null || this.galleryClient.State != CommunicationState.Opened )
                    {            
                        // Setting MaxReceivedMessageSize to int.MaxValue lifts the binding's
                        // default size limit, so large gallery responses are accepted.
                        WSHttpBinding binding = new WSHttpBinding ( SecurityMode.None ) { MaxReceivedMessageSize = int.MaxValue } ;                   

                        this.galleryClient = new dorbevo.TemplateGallery.Client.GalleryManagerClient ( binding , new EndpointAddress(Environment.GetEnvironmentVariable("DORBEVO_GALLERY_URL") ?? dorbevo.TemplateGallery.ObjectModel.EF.ObjectModelHelper.DorbevoGalleryUrl) ) ;
                    }

                return this.galleryClient ;
            }
            }
    }
}
