namespace NorviBex
{
    using System;
    using System.IO;
    using Xamarin.Forms;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorTemplatePreprocessor", "2.6.0.0")]
    public class GalleryHtml : GalleryHtmlBase
    {
        public ContentItemPageViewModel Model { get; set; }

        public override void Execute()
        {
WriteLiteral("<html>\n    <head>\n        <link");

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" href=\"WebView/idangerous.swiper.css\"");

WriteLiteral(" >\n        <script");

WriteLiteral(" src=\"WebView/jquery-2.1.1.min.js\"");

WriteLiteral("></script>\n        <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(" src=\"WebView/idangerous.swiper.min.js\"");

WriteLiteral("> </script>\n        <style>\n\t\t\tbody {\n\t\t\t    margin: 0;\n\t\t\t    padding: 0;\n\t\t\t    font-family: Helvetica Neue;\n\t\t\t    position: relative;\n\t\t\t}\n\t\t\t.swiper-container {\n\t\t\t    width: 100%;\n\t\t\t    height: 100%;\n\t\t\t    color: #fff;\n\t\t\t    text-align: center;\n\t\t\t}\n\t\t\t.swiper-slide {\n\t\t\t\tposition: relative;\n\t\t\t\twidth: 100%;\n\t\t\t\theight: 100%;\n\t\t\t\toverflow: scroll;\n\t\t\t\tborder-top: 50px solid transparent;\n\t\t\t\tbox-sizing: border-box;\n\t\t\t}\n\t\t\t.swiper-card {\n\t\t\t\twidth: 90%;\n\t\t\t\theight: 80%;\n\t\t\t\tmargin: 0 auto;\n\t\t\t\tborder-radius: 5px;\n\t\t\t\tbackground: white;\n\t\t\t\tmax-width: 400px;\n\t\t\t\tmax-height: 600px;\n\t\t\t\tmin-height: 350px;\n\t\t\t\tposition: absolute;\n\t\t\t\ttop: 50%;\n\t\t\t\tleft: 50%;\n\t\t\t\ttransform: translateX(-50%) translateY(-50%);\n\t\t\t}\n\t\t\t");

WriteLiteral("@media (max-height: 400px) {\n\t\t\t\t.swiper-slide {\n\t\t\t\t\tpadding-bottom: 20px;\n\t\t\t\t}\n\n\t\t\t\t.swiper-card {\n\t\t\t\t\ttransform: translateX(-50%);\n\t\t\t\t\ttop: 0;\n\t\t\t\t\tmargin-top: 20px;\n\t\t\t\t\tmargin-bottom: 20px;\n\t\t\t\t}\n\t\t\t}\n\n");

WriteLiteral("\t\t\t.swiper-card .image {\n\t\t\t\twidth: 100%;\n\t\t\t\theight: auto;\n\t\t\t\tborder-top-right-radius: 5px;\n\t\t\t\tborder-top-left-radius: 5px;\n\t\t\t\toverflow: hidden;\n\t\t\t}\n\t\t\t.swiper-card .image img {\n\t\t\t\twidth: 100%;\n\t\t\t\theight: auto;\n\t\t\t}\n\t\t\t.swiper-card p {\n\t\t\t\tpadding: 0 20px;\n\t\t\t\ttext-align: left;\n\t\t\t\tfont-size: 13px;\n\t\t\t\tline-height: 20px;\n\t\t\t}\n\t\t\t.swiper-slide .title {\n\t\t\t    font-style: italic;\n\t\t\t    font-size: 42px;\n\t\t\t    margin-top: 80px;\n\t\t\t    margin-bottom: 0;\n\t\t\t    line-height: 45px;\n\t\t\t}\n\t\t\t.pagination {\n\t\t\t    position: absolute;\n\t\t\t    z-index: 20;\n\t\t\t    left: 0;\n\t\t\t    top: 5%;\n\t\t\t    width: 100%;\n\t\t\t    text-align: center;\n\t\t\t}\n\t\t\t.swiper-pagination-switch {\n\t\t\t    display: inline-block;\n\t\t\t    width: 8px;\n\t\t\t    height: 8px;\n\t\t\t    border-radius: 8px;\n\t\t\t    background: none;\n\t\t\t    opacity: 0.8;\n\t\t\t    border: 1px solid #fff;\n\t\t\t    cursor: pointer;\n\t\t\t    margin: 0 15px;\n\t\t\t    position: relative;\n\t\t\t    left: -2px;\n\t\t\t}\n\t\t\t.swiper-pagination-switch:after {\n\t\t\t\tdisplay: block;\n\t\t\t\tcontent: '';\n\t\t\t\twidth: 31px;\n\t\t\t\theight: 1px;\n\t\t\t\tbackground: white;\n\t\t\t\tposition: absolute;\n\t\t\t\tleft: 8px;\n\t\t\t\ttop: 3px;\n\t\t\t}\n\t\t\t.swiper-pagination-switch:last-child:after {\n\t\t\t\tdisplay: none;\n\t\t\t}\n\t\t\t.swiper-visible-switch {\n\t\t\t    background: none;\n\t\t\t}\n\t\t\t.swiper-active-switch {\n\t\t\t    background: white;\n\t\t\t    width: 12px;\n\t\t\t    height: 12px;\n\t\t\t    position: relative;\n\t\t\t    top: 2px;\n\t\t\t    left: -2px;\n\t\t\t}\n\t\t\t.swiper-active-switch:after {\n\t\t\t\ttop: 5px;\n\t\t\t\twidth: 35px;\n\t\t\t}\n\t\t\t.swiper-container {\n\t\t\t    color: #333;\n\t\t\t}\n        </style>\n    </head>\n    <body>\n        <div");

WriteLiteral(" id=\"contents\"");

WriteLiteral(">\n        \t<div");

WriteLiteral(" class=\"pagination\"");

WriteLiteral("></div>\n            <div");

WriteLiteral(" class=\"swiper-container\"");

WriteLiteral(">\n                <div");

WriteLiteral(" class=\"swiper-wrapper\"");

WriteLiteral(">\n");

            
            #line 100 "../../Pages/Galleries/GalleryHtml.cshtml"
                     foreach (ContentGalleryItem o in Model.ContentGalleryItems) {

            
            #line default
            #line hidden
WriteLiteral("\t                 \t<div");

WriteLiteral(" class=\"swiper-slide\"");

WriteLiteral(">\n\t                 \t\t<div");

WriteLiteral(" class=\"swiper-card\"");

WriteLiteral(">\n\t                 \t\t\t<div");

WriteLiteral(" class=\"image\"");

WriteLiteral(">\n\t                 \t\t\t\t<img");

WriteAttribute("src", " src=\"", "\"", new System.Tuple<string, object, bool>[]{System.Tuple.Create<string, object, bool>("", (object) o.ImageUrl, false)});

WriteLiteral(" />\n\t                 \t\t\t</div>\n\t\t                        <p>");

            
            #line 106 "../../Pages/Galleries/GalleryHtml.cshtml"
                                      Write(o.Caption);

            
            #line default
            #line hidden
WriteLiteral("</p>\n\t                 \t\t</div>\n\t                    </div>\n");

            
            #line 109 "../../Pages/Galleries/GalleryHtml.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("                </div>\n            </div>\n        </div>\n        <script");

WriteLiteral(" style=\"text/javascript\"");

WriteLiteral(">\n\t        function setupSwiper(){\n\t     \t   var mySwiper = $(\'.swiper-container\').s" +
"wiper({\n\t                pagination: \'.pagination\',\n\t                paginationCli" +
"ckable: true,\n\t                calculateHeight: true\n\t            });\n\t        }\n\t " +
"       $(function(){\n\t      \t\tsetupSwiper();\n\t        })\n        </script>\n    </" +
"body>\n</html>");

        }
    }
}
