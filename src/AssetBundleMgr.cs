/*
 * Stores and loads two key-to-name tables. The Save methods write a dictionary as one delimited
 * text file under the project data folder. The Read methods load the same kind of text from an
 * asset bundle opened through ResourceMgr and split it back into a dictionary.
 * AppendOperationBundleDict lays the operational table over a base table, so its entries win for
 * shared keys.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class AssetBundleMgr
{
    readonly string bundle_dict_file_name = "bundle_dict";
    readonly string bundle_dict_file_full_name = "bundle_dict.bytes";
    /// <summary>
    /// Folder for the base table; the file name is added at save time, giving
    /// dataPath/assetbundle_prefab/bundle_dict/bundle_dict.bytes.
    /// </summary>
    readonly string bundle_dict_path = Path.Combine( Application.dataPath , "assetbundle_prefab/bundle_dict" );

    readonly string operational_bundle_dict_file_name = "operationalstreaming_bundle_dict";
    readonly string operational_bundle_dict_file_full_name = "operationalstreaming_bundle_dict.bytes";
    readonly string operational_bundle_dict_path = Path.Combine( Application.dataPath , "assetbundle_prefab/operationalstreaming_bundle_dict" );

    private static readonly AssetBundleMgr m_instance = new AssetBundleMgr( );

    public static AssetBundleMgr GetInstance( )
    {
        return m_instance;
    }
    public void SaveBundleDict( Dictionary<string , string> dict )
    {
        string final_path = Path.Combine( bundle_dict_path , bundle_dict_file_full_name );

        // FileMode.Create truncates any existing file, so each save replaces the whole table
        // rather than adding to it.
        using ( StreamWriter sw = new StreamWriter( File.Open( final_path , FileMode.Create , FileAccess.Write ) ) )
        {
            foreach ( var item in dict )
            {
                // Each entry is written as the key, the first level-0 delimiter, the lower-cased
                // value, then the first level-1 delimiter, with no line breaks; keys keep their
                // case, so key Hero with value Hero_Pack is stored as Hero and hero_pack.
                sw.Write( item.Key + Common.DATA_DELIMITER_LEVEL_0[ 0 ] + item.Value.ToLower( ) + Common.DATA_DELIMITER_LEVEL_1[ 0 ] );
            }

            sw.Close( );
        }
    }

    public Dictionary<string , string> ReadBundleDict( )
    {
        Dictionary<string , string> bundle_dict = new Dictionary<string , string>( );


        AssetBundle bundle = ResourceMgr.GetInstance( ).OpenAssetBundle( bundle_dict_file_name , false );

        TextAsset ta = bundle.LoadAsset<TextAsset>( bundle_dict_file_name );

        // Empty pieces are dropped, so the separator the save format leaves after the last entry
        // adds no blank entry.
        string[] s0 = ta.text.Split( Common.DATA_DELIMITER_LEVEL_1 , System.StringSplitOptions.RemoveEmptyEntries );
        for ( int i = 0 ; i < s0.Length ; i++ )
        {
            string[] s1 = s0[ i ].Split( Common.DATA_DELIMITER_LEVEL_0 , System.StringSplitOptions.RemoveEmptyEntries );
            // Each piece needs a key and a value: a piece with no level-0 delimiter makes s1[1]
            // throw, and a repeated key makes Add throw.
            bundle_dict.Add( s1[ 0 ] , s1[ 1 ] );
        }
        return bundle_dict;
    }

    public Dictionary<string , string> AppendOperationBundleDict( Dictionary<string , string> bundle_dict )
    {
        AssetBundle bundle = ResourceMgr.GetInstance( ).OpenAssetBundle( operational_bundle_dict_file_name , false );

        TextAsset ta = bundle.LoadAsset<TextAsset>( operational_bundle_dict_file_name );

        string[] s0 = ta.text.Split( Common.DATA_DELIMITER_LEVEL_1 , System.StringSplitOptions.RemoveEmptyEntries );
        for ( int i = 0 ; i < s0.Length ; i++ )
        {
            string[] s1 = s0[ i ].Split( Common.DATA_DELIMITER_LEVEL_0 , System.StringSplitOptions.RemoveEmptyEntries );

            // Removing before adding lets an operational entry replace a base entry with the same
            // key; the passed dictionary itself is changed and returned.
            if ( bundle_dict.ContainsKey( s1[ 0 ] ) )
            {
                bundle_dict.Remove( s1[ 0 ] );
            }
            bundle_dict.Add( s1[ 0 ] , s1[ 1 ] );
        }

        return bundle_dict;
    }

    public void SaveOperationalBundleDict( Dictionary<string , string> dict )
    {
        string final_path = Path.Combine( operational_bundle_dict_path , operational_bundle_dict_file_full_name );

        using ( StreamWriter sw = new StreamWriter( File.Open( final_path , FileMode.Create , FileAccess.Write ) ) )
        {
            foreach ( var item in dict )
            {
                sw.Write( item.Key + Common.DATA_DELIMITER_LEVEL_0[ 0 ] + item.Value.ToLower( ) + Common.DATA_DELIMITER_LEVEL_1[ 0 ] );
            }

            sw.Close( );
        }
    }


    /// <summary>
    /// Same parsing as ReadBundleDict, applied to the operational table alone and returned as a new
    /// dictionary.
    /// </summary>
    public Dictionary<string , string> ReadSaveOperationalBundleDict( )
    {
        Dictionary<string , string> bundle_dict = new Dictionary<string , string>( );

        AssetBundle bundle = ResourceMgr.GetInstance( ).OpenAssetBundle( operational_bundle_dict_file_name , false );

        TextAsset ta = bundle.LoadAsset<TextAsset>( operational_bundle_dict_file_name );

        string[] s0 = ta.text.Split( Common.DATA_DELIMITER_LEVEL_1 , System.StringSplitOptions.RemoveEmptyEntries );

        for ( int i = 0 ; i < s0.Length ; i++ )
        {
            string[] s1 = s0[ i ].Split( Common.DATA_DELIMITER_LEVEL_0 , System.StringSplitOptions.RemoveEmptyEntries );
            bundle_dict.Add( s1[ 0 ] , s1[ 1 ] );
        }
        return bundle_dict;
    }
}
