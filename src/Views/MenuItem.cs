/*
 * Holds one menu entry's header text, image string and the page type it points to, all set by the
 * constructor.
 */
using System;

namespace ObraVan.Views
{
    public class MenuItem
    {
        public MenuItem(string header, string image, Type pageType)
        {
            Header = header;
            Image = image;
            PageType = pageType;
        }

        public string Header { get; set; }

        public string Image { get; set; }

        public Type PageType { get; set; }
    }
}
