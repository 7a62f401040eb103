/*
 * Keeps one process-wide proxy address and credentials in settable static fields.
 */
using System;
using System.Net;

namespace dorbevo.TemplateGallery.Client
{
    public static class ProxySettings
    {
        public static Uri Url;
        public static NetworkCredential Credentials;
    }
}
