namespace NorviBex
{
    using Xamarin.Forms;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorTemplatePreprocessor", "2.6.0.0")]
    public class ContentHtml : ContentHtmlBase
    {
        public ContentItemPageViewModel Model { get; set; }

        public override void Execute()
        {
WriteLiteral("<html>\n    <head>\n        <style");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(">\n        \tbody {\n        \t\tfont-family: Helvetica Neue;\n        \t\tfont-size: 13px;\n        \t\tline-height: 20px;\n        \t\tpadding: 0;\n        \t\tmargin: 0;\n        \t}\n        </style>\n    </head>\n    <body>\n");

            
            #line 21 "../../Pages/Articles/ContentHtml.cshtml"
   WriteLiteral(Model.Description);

            
            #line default
            #line hidden
WriteLiteral("\n    </body>\n</html>");

        }
    }
}
