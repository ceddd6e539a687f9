/*
 * Listens for quote updates and passes each batch to updateMarketState on the object that
 * ApiUsage.da returns for the owning ApiUsage.
 */
namespace solbenia.api.example {
    using IKVM.Attributes;
    using System.Runtime.CompilerServices;
    using solbenia.api;

    [SourceFile("ApiUsage.java"), EnclosingMethod("solbenia.api.example.ApiUsage", null, null), InnerClass(null, default(Modifiers)), Modifiers(Modifiers.Super)]
    internal sealed class ab : QuoteUpdateAdapter {
        
        [Modifiers(Modifiers.Synthetic | Modifiers.Final)]
        internal ApiUsage owner;
        
        [HideFromJava]
        static ab() {
            QuoteUpdateAdapter.dd();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 11, 103, 113 })]
        public override void onQuotesUpdate(Quote[] quotes) {
            // The base handler runs before the quotes are passed on, so its handling comes first.
            base.onQuotesUpdate(quotes);
            ApiUsage.da(this.owner).updateMarketState(quotes);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public static void di() { }
        
        [LineNumberTable(59), MethodImpl(MethodImplOptions.NoInlining)]
        internal ab(ApiUsage apiUsage) {
            this.owner = apiUsage;
        }
    }
}
