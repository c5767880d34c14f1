/*
 * Keeps one shared list of SCH font IDs, created in the static constructor, and gives each
 * distinct ID a 1-based number in the order it was first added. AddSystemFont registers the
 * default font obtained from the SCH font manager, starting the SCH server if needed. Lookups
 * through the indexer or FontId are 0-based positions in that list.
 */
using System.Collections.Generic;
using SCH;

namespace Melnotro.Importers.Dratatia;

public static class Manage_FontTable
{
    public static TFontTableManager Gv_FontTableManager;

    static Manage_FontTable()
    {
        Gv_FontTableManager = new TFontTableManager();
    }

    public class TFontTableManager
    {
        /// <summary>
        /// Indexer view over the owning manager. Index n returns the ID that AddFontId numbered
        /// n+1.
        /// </summary>
        public struct _FontId
        {
            readonly TFontTableManager outer;
            public _FontId(TFontTableManager outer)
            {
                this.outer = outer;
            }
            public int this[int index] => outer.GetFontID( index );
        }

        private List<int> fList;
        private _FontId fontId;

        private int GetCount()
        {
            return fList.Count;
        }
    
        private int GetFontID( int index )
        {
            return fList[index];
        }

        public TFontTableManager()
        {
            // Runs before fList is assigned. This works because _FontId only stores the manager
            // reference and reads fList at lookup time.
            TFontTableManagerInit();
            fList = new List<int>();
        }
    
        /// <summary>
        /// A duplicate ID returns its existing number and is not added again. For example, adding
        /// 12 returns 1, adding 30 returns 2, and adding 12 again returns 1.
        /// </summary>
        public int AddFontId( int aSchFontID )
        {
            int Result = fList.IndexOf( aSchFontID );
            if( Result == -1 )
            {
                fList.Add( aSchFontID );
                Result = fList.Count - 1;
            }
            Result++;
            return Result;
        }
    
        public void AddSystemFont()
        {
            if( GlobalVars.SchServer == null )
            {
                DXP.GlobalVars.Client.StartServer( "SCH" );
            }
            // If starting the server still leaves no SCH server, nothing is added.
            if( GlobalVars.SchServer == null )
                return;
            
            AddFontId( GlobalVars.SchServer.GetState_FontManager().GetFontID( Melnotro.Importers.Common.Utils.SchUtils.Gv_DefaultFontSize, 0, false, false, false, false, Melnotro.Importers.Common.Utils.SchUtils.Gv_DefaultFontName ) );
        }

        public ref _FontId FontId => ref fontId;
    
        public int this[int index] => GetFontID( index );
    
        public int Count => GetCount();
    
        protected void TFontTableManagerInit()
        {
            fontId = new _FontId(this);
        }
    }

}
