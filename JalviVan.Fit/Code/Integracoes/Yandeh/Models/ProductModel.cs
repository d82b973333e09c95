/*
 * Describes a product posted to /product by ProductService, with nested price, dimension,
 * metadata, stock and custom attribute objects; ProductResponse carries the Sku that comes back.
 * ObterConteudo's camelCase policy lowers only the leading capitals and keeps underscores. So
 * Special_Price goes out as special_Price and Product_Type as product_Type. Unset DateTime fields
 * are written as 0001-01-01T00:00:00 rather than left out, and unset lists are written as null.
 */
using System;
using System.Collections.Generic;
using JalviVan.Fit.Code.Integracoes.Yandeh.Enums;

namespace JalviVan.Fit.Code.Integracoes.Yandeh.Models
{
    public class ProductResponse
    {
        public string Sku { get; set; }
    }

    public class PriceInfo
    {
        public decimal Price { get; set; }
        public decimal Special_Price { get; set; }
        public DateTime Special_Price_From { get; set; }
        public DateTime Special_Price_To { get; set; }
    }

    public class ProductDimensions
    {
        public int Weight { get; set; }
        public string Weight_Unit { get; set; }
        public int Width_Centimeter { get; set; }
        public int Length_Centimeter { get; set; }
        public int Height_Centimeter { get; set; }
        public string Measurement_Unit { get; set; }
        public int Measurement_Quantity { get; set; }
    }

    public class MetaInformation
    {
        public string Meta_Title { get; set; }
        public string Meta_Description { get; set; }
        public string Meta_Keywords { get; set; }
    }

    public class Inventory
    {
        public int Quantity { get; set; }
        public bool Is_In_Stock { get; set; }
        /// <summary>
        /// Manage_Stock starts true, so it is sent as true unless the caller sets it to false.
        /// </summary>
        public bool Manage_Stock { get; set; } = true;

    }

    public class CustomAttribute
    {
        public string Attribute_Code { get; set; }
        public int Value { get; set; }

    }

    public class ProductModel 
    {
        public EnumProductType Product_Type { get; set; }
        public string Sku { get; set; }
        public string Name { get; set; }
        public string Brand { get; set; }
        public string Description { get; set; }
        public string Short_Description { get; set; }
        public string Manufacturer { get; set; }
        public long Current_Supplier { get; set; }
        /// <summary>
        /// Suppliers holds plain objects, and System.Text.Json writes each one using its runtime
        /// type.
        /// </summary>
        public List<Object> Suppliers { get; set; }
        public List<string> Categories { get; set; }
        public PriceInfo Price_Info { get; set; }
        public ProductDimensions Dimensions { get; set; }
        public string Visibility { get; set; }
        public MetaInformation Meta_Information { get; set; }
        public Inventory Inventory { get; set; }
        public List<string> Related_Products { get; set; }
        public DateTime Sale_Start_Timestamp { get; set; }
        public DateTime Sale_Finish_Timestamp { get; set; }
        public List<CustomAttribute> Custom_Attributes { get; set; }
        public EnumProductStatus Status { get; set; }
    }
}
