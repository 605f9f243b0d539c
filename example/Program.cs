// A small page built with the library, rendered through the stand-in host, then the stylesheet of
// the light theme.
using ALBELOR.Def.TW.Base;
using ALBELOR.NUI;
using ALBELOR.NUI.Atoms;
using ALBELOR.UI.React;
using DOM = ALBELOR.NUI.DOM;

var saved = 0;
var name = "Ann";
var agreed = false;

Host.Render(() => ALBELOR.UI.React.DOM.Div(
    DOM.Input("Name", name, value => name = value),
    DOM.Checkbox("Agree", agreed, value => agreed = value),
    DOM.Divider(),
    DOM.Button($"Save ({saved})", () => saved++, Color.Primary)));

Host.Click(Host.Find("Save (0)")!);
Console.WriteLine(Host.Html);
Console.WriteLine();

foreach (var rule in HeroStyles.GetRules(HeroTheme.Light, new TailwindTheme()))
    Console.WriteLine(rule);
