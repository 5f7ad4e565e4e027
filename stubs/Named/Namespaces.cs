// Stand-in for two libraries that GameParameter names with using directives and uses nothing
// from: SimpleJSON and the Facebook SDK (Facebook.Unity).
namespace SimpleJSON { }

namespace Facebook.Unity { }
