namespace DradaRex.Core.Localization {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DradaRex.Core.Localization.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Error.
        /// </summary>
        public static string ERR_Error {
            get {
                return ResourceManager.GetString("ERR_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Forbidden.
        /// </summary>
        public static string ERR_Forbidden {
            get {
                return ResourceManager.GetString("ERR_Forbidden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Margin call.
        /// </summary>
        public static string ERR_MarginCall {
            get {
                return ResourceManager.GetString("ERR_MarginCall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Not enough free margin.
        /// </summary>
        public static string ERR_NotEnoughFreeMargin {
            get {
                return ResourceManager.GetString("ERR_NotEnoughFreeMargin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Expired.
        /// </summary>
        public static string ERR_PositionAlreadyExpired {
            get {
                return ResourceManager.GetString("ERR_PositionAlreadyExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Rejected.
        /// </summary>
        public static string ERR_Rejected {
            get {
                return ResourceManager.GetString("ERR_Rejected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Stop out.
        /// </summary>
        public static string ERR_StopOut {
            get {
                return ResourceManager.GetString("ERR_StopOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Timeout.
        /// </summary>
        public static string ERR_Timeout {
            get {
                return ResourceManager.GetString("ERR_Timeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на BIG.
        /// </summary>
        public static string GEN_BIG {
            get {
                return ResourceManager.GetString("GEN_BIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Buy.
        /// </summary>
        public static string GEN_Buy {
            get {
                return ResourceManager.GetString("GEN_Buy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Buy Limit.
        /// </summary>
        public static string GEN_BuyLimit {
            get {
                return ResourceManager.GetString("GEN_BuyLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Buy Stop.
        /// </summary>
        public static string GEN_BuyStop {
            get {
                return ResourceManager.GetString("GEN_BuyStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на BuyStop Limit.
        /// </summary>
        public static string GEN_BuyStopLimit {
            get {
                return ResourceManager.GetString("GEN_BuyStopLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Created.
        /// </summary>
        public static string GEN_Created {
            get {
                return ResourceManager.GetString("GEN_Created", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Debug.
        /// </summary>
        public static string GEN_Debug {
            get {
                return ResourceManager.GetString("GEN_Debug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на DOWN.
        /// </summary>
        public static string GEN_DOWN {
            get {
                return ResourceManager.GetString("GEN_DOWN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на EVEN.
        /// </summary>
        public static string GEN_EVEN {
            get {
                return ResourceManager.GetString("GEN_EVEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Extensions.
        /// </summary>
        public static string GEN_Extensions {
            get {
                return ResourceManager.GetString("GEN_Extensions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Information.
        /// </summary>
        public static string GEN_Information {
            get {
                return ResourceManager.GetString("GEN_Information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Modified.
        /// </summary>
        public static string GEN_Modified {
            get {
                return ResourceManager.GetString("GEN_Modified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ODD.
        /// </summary>
        public static string GEN_ODD {
            get {
                return ResourceManager.GetString("GEN_ODD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Partially closed.
        /// </summary>
        public static string GEN_PartialClose {
            get {
                return ResourceManager.GetString("GEN_PartialClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Position closed.
        /// </summary>
        public static string GEN_PositionClosed {
            get {
                return ResourceManager.GetString("GEN_PositionClosed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Position opened.
        /// </summary>
        public static string GEN_PositionOpened {
            get {
                return ResourceManager.GetString("GEN_PositionOpened", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на RANGE.
        /// </summary>
        public static string GEN_RANGE {
            get {
                return ResourceManager.GetString("GEN_RANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Removed.
        /// </summary>
        public static string GEN_Removed {
            get {
                return ResourceManager.GetString("GEN_Removed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Sell.
        /// </summary>
        public static string GEN_Sell {
            get {
                return ResourceManager.GetString("GEN_Sell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Sell Limit.
        /// </summary>
        public static string GEN_SellLimit {
            get {
                return ResourceManager.GetString("GEN_SellLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Sell Stop.
        /// </summary>
        public static string GEN_SellStop {
            get {
                return ResourceManager.GetString("GEN_SellStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на SellStop Limit.
        /// </summary>
        public static string GEN_SellStopLimit {
            get {
                return ResourceManager.GetString("GEN_SellStopLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на SMALL.
        /// </summary>
        public static string GEN_SMALL {
            get {
                return ResourceManager.GetString("GEN_SMALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Trade.
        /// </summary>
        public static string GEN_Trade {
            get {
                return ResourceManager.GetString("GEN_Trade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Trade Robot.
        /// </summary>
        public static string GEN_TradeRobot {
            get {
                return ResourceManager.GetString("GEN_TradeRobot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на UP.
        /// </summary>
        public static string GEN_UP {
            get {
                return ResourceManager.GetString("GEN_UP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Proportional to Balance.
        /// </summary>
        public static string MAT_AllocationBalance {
            get {
                return ResourceManager.GetString("MAT_AllocationBalance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Support Balance and P/L Value.
        /// </summary>
        public static string MAT_AllocationBalancePL {
            get {
                return ResourceManager.GetString("MAT_AllocationBalancePL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Allocation Balance must be &gt; 0: Balance + P/L.
        /// </summary>
        public static string MAT_AllocationBalancePostTrade {
            get {
                return ResourceManager.GetString("MAT_AllocationBalancePostTrade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Proportional to Equity.
        /// </summary>
        public static string MAT_AllocationEquity {
            get {
                return ResourceManager.GetString("MAT_AllocationEquity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Support Equity and P/L Value.
        /// </summary>
        public static string MAT_AllocationEquityPL {
            get {
                return ResourceManager.GetString("MAT_AllocationEquityPL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Allocation Equity must be &gt; 0: Equity + P/L.
        /// </summary>
        public static string MAT_AllocationEquityPostTrade {
            get {
                return ResourceManager.GetString("MAT_AllocationEquityPostTrade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Proportional to Free Margin.
        /// </summary>
        public static string MAT_AllocationFreeMargin {
            get {
                return ResourceManager.GetString("MAT_AllocationFreeMargin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Fixed Lots.
        /// </summary>
        public static string MAT_AllocationLots {
            get {
                return ResourceManager.GetString("MAT_AllocationLots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Support Fixed Lots and P/L Value.
        /// </summary>
        public static string MAT_AllocationLotsPL {
            get {
                return ResourceManager.GetString("MAT_AllocationLotsPL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Mirror Trading.
        /// </summary>
        public static string MAT_AllocationMirrorTrading {
            get {
                return ResourceManager.GetString("MAT_AllocationMirrorTrading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Proportional to % Value.
        /// </summary>
        public static string MAT_AllocationPercent {
            get {
                return ResourceManager.GetString("MAT_AllocationPercent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Trade Copy.
        /// </summary>
        public static string MAT_AllocationTradeCopy {
            get {
                return ResourceManager.GetString("MAT_AllocationTradeCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Trade Follower.
        /// </summary>
        public static string MAT_AllocationTradeFollower {
            get {
                return ResourceManager.GetString("MAT_AllocationTradeFollower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Unknown.
        /// </summary>
        public static string MAT_AllocationUnknown {
            get {
                return ResourceManager.GetString("MAT_AllocationUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Draw.
        /// </summary>
        public static string POS_StatusDraw {
            get {
                return ResourceManager.GetString("POS_StatusDraw", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Live.
        /// </summary>
        public static string POS_StatusLive {
            get {
                return ResourceManager.GetString("POS_StatusLive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Loss.
        /// </summary>
        public static string POS_StatusLoss {
            get {
                return ResourceManager.GetString("POS_StatusLoss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Win.
        /// </summary>
        public static string POS_StatusWin {
            get {
                return ResourceManager.GetString("POS_StatusWin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Stop Loss.
        /// </summary>
        public static string POS_StopLoss {
            get {
                return ResourceManager.GetString("POS_StopLoss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Take Profit.
        /// </summary>
        public static string POS_TakeProfit {
            get {
                return ResourceManager.GetString("POS_TakeProfit", resourceCulture);
            }
        }
    }
}
